/*
 * A WinForms dialog that adds WFS behaviour to Gis_Import_dlg. When the base dialog finds a valid
 * server config, the capabilities response is stored in the model and its feature types are
 * listed. Insert builds a GetFeature request from the chosen types, projection and selected area,
 * with axes swapped if the box is ticked. The request is downloaded through WFS_Client on a
 * background task. Client events are relayed to the base dialog's events. Import and draw are
 * empty virtual hooks for subclasses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DotSpatial.Projections;
using GIS;
using GIS.Dialog;
using GIS.Model;
using GIS.Utils;
using Library;
using Point = System.Drawing.Point;
using Task = System.Threading.Tasks.Task;

namespace WFS
{
		public class WFS_Import_Form : Gis_Import_dlg
		{
				protected WFS_Import_Model model;

				protected GroupBox _invert_group;
				protected CheckBox _invert_checkbox;
				protected WFS_Client client;

				private IContainer components;
				private System.Windows.Forms.Button Insert;
				private HelpProvider help_Provider;
				private ErrorProvider Validator_error;

				public WFS_Import_Form(ITextProvider txts, GisServers servers, Projections projections, ProjectionInfo activeProjection, GisImport_Log log) : base(txts, projections, activeProjection, log)
				{
						InitializeComponent();
						// Replaces the designer's client height of 655 with 700.
						ClientSize = new Size(654, 700);
						Initialize();
						gisServers.SetServers(servers);
						gisServers.Log = log;
						// The model is created only inside Initialize, via InitModel, so this must
						// come after it. A fixed CRC also narrows model.Projections to this single
						// projection.
						model.CRC = activeProjection;
				}


				public override void Initialize()
				{
						base.Initialize();

						InitModel();
						InitTxts();
						InitIcon();

						Insert.Location = new Point(12, FooterY);
						// The base dialog's started and canceled events drive the download and its
						// cancellation. The other three events receive the relayed client
						// notifications.
						started += startHandler;
						canceled += cancelHandler;
						downloaded += onDownloaded;
						downloadCanceled += onDownloadCanceled;
						progressChanged += onProgressChanged;
				}

				protected override void InitControls()
				{
						base.InitControls();
						// Added after the base controls so the group can sit just below the crc
						// control's bottom edge.
						InitInverseCoordinates();
				}

				private int inverseGroupTop => crc.Bottom;


				/// <summary>
				/// Add inverse checkbox 
				/// </summary>
				private void InitInverseCoordinates()
				{
						_invert_checkbox = new CheckBox();
						_invert_checkbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
						_invert_checkbox.Location = new Point(6, 19);
						_invert_checkbox.Size = new Size(400, 21);
						_invert_checkbox.Text = _txts.get("IDS_InvertCoordinates_Checkbox_Label");

						_invert_group = new GroupBox();
						_invert_group.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
						_invert_group.Text = _txts.get("IDS_InvertCoordinates_Group_Label");
						_invert_group.Location = new Point(DefaultMargin.Left, inverseGroupTop);
						// The group takes the same width the base dialog uses for controls without
						// the unofficial-data field.
						int ctrlWidth = calCtrlWidt_Without_UnoifficialDataField();
						_invert_group.Size = new Size(ctrlWidth, 49);
						_invert_group.Controls.Add(_invert_checkbox);
						Controls.Add(_invert_group);
				}



				private void InitIcon()
				{
						var handle = Properties.Resources.wfs_import_large.GetHicon();
						Icon = Icon.FromHandle(handle);
				}


				protected virtual void InitModel()
				{
						model = new WFS_Import_Model();
				}


				private void InitTxts()
				{
						Insert.Text = _txts.get("IDS_Button_Insert");
				}

				protected virtual async void Insert_btn_Click(object sender, EventArgs e)
				{
						// The method has no await and runs synchronously: first the Import hook,
						// then started, which reaches startHandler.
						Import();
						started?.Invoke(e);
				}


				private string Typenames => Typename;
				/// <summary>
				/// Joins the selected entries with commas, so ["a:roads","a:rivers"] gives
				/// "a:roads,a:rivers". Typenames returns the same string.
				/// </summary>
				private string Typename
				{
						get
						{
								var names = datas.Data();
								return string.Join(",", names);
						}
				}

				/// <summary>
				/// Builds a fresh request from the current UI state on each access. Area is null
				/// when no valid range is selected, and then ToString throws.
				/// </summary>
				private IGisRequest DataRequest => new WFS_Data_Request { CRC = crc.CRC, Area = SelectedArea(), Typenames = Typenames, Typename = Typename, };
				protected virtual void Import()
				{
				}

				protected override void OnValidConfigFound(object sender, ConfigFoundEventArgs e)
				{
						base.OnValidConfigFound(sender, e);
						DisplayTypes();
				}

			
				protected override IGisDataConfig GetConfig(string address)
				{
						return gisServers.GetConfig(address);
				}

			
				protected override BBox DataRange()
				{
						return DataRangeInSelectedProjection();
				}

				/// <summary>
				/// Converts the server's extent, given in EPSG:4326, into the dialog's projection.
				/// Returns null when no response is loaded or the converted area is not valid.
				/// </summary>
				protected virtual BBox DataRangeInSelectedProjection()
				{
						if (model.Response == null) { return null; }
						var area = WFS_Import_Model.Transform(model.Response.Area, base.CRC);
						if (!area.IsValid()) { return null; }
						return area.BBox;
				}

				private WFS_Area SelectedArea()
				{
						// An invalid range is logged and yields null. Otherwise the area uses the
						// dialog's CRC, with axes swapped when the checkbox is ticked.
						BBox r = SelectedRange();
						if (! BBox.IsValid(r))
						{
								log.NullRangeSelected();
								return null;
						}

						WFS_Area area = new WFS_Area(new NetTopologySuite.Geometries.Point(r.Min.X, r.Min.Y), new NetTopologySuite.Geometries.Point(r.Max.X, r.Max.Y), CRC);
						if ( Inverted)
						{
								area = area.Inverted();
						}
						return area;
				}

				private void DisplayTypes()
				{
						datas.Display(model.Response.Typenames);
				}

				protected override void SetConfig(string adress,IGisDataConfig cfg)
				{
						// A config that is not a WFS capabilities response leaves Response null.
						model.Response = cfg as WFS_Capabilities_Response;
				}

				protected override System.Collections.Generic.List<ProjectionInfo> Projections => model.Projections;
				protected override ProjectionInfo DefaultProjection => model.CRC;

				protected bool Inverted => _invert_checkbox.Checked;

				protected override void DisableDrawButtons()
				{
						Insert.Enabled = false;
						Cancel.Enabled = false;
				}
				protected override void EnableDrawButtons()
				{
						Insert.Enabled = true;
						Cancel.Enabled = true;
				}

				public Task startHandler(EventArgs e)
				{
						// With no usable area nothing starts, and an already completed task is
						// returned. Each start makes a new token source, and cancelHandler cancels
						// the latest one. Logging the request calls its ToString on the UI thread
						// before the download begins.
						if (SelectedArea() == null) { return Task.CompletedTask; }
						cts = new System.Threading.CancellationTokenSource();
						client = CreateClient();
						client.Token = cts.Token;
						client.ProgressChanged += Client_ProgressChanged;
						log.Print(client.Request.ToString());
						return Task.Run(() => 
						{
								Import(client);
						});
				}

				protected virtual void draw()
				{ }

			private void Client_ProgressChanged()
			{
					progressChanged?.Invoke(new EventArgs());
			}

			public void cancelHandler(EventArgs e)
				{
						cts.Cancel();
				}


			/// <summary>
			/// ダウンロード終了ハンドラ
			/// </summary>
			/// <param name="e">EventArgs</param>
			public void onDownloaded(EventArgs e) { }
				/// <summary>
				/// ダウンロードキャンセルハンドラ
				/// </summary>
				/// <param name="e">EventArgs</param>
				public void onDownloadCanceled(EventArgs e) { }
				/// <summary>
				/// ステップステップ進捗表示ハンドラ
				/// </summary>
				/// <param name="e"></param>
				public virtual void onProgressChanged(EventArgs e) { }

				/// <summary>
				/// Each download goes to a new random .xml file next to the assembly.
				/// </summary>
				private WFS_Client CreateClient() => new WFS_Client(model.RandomPath, Server, DataRequest, ref log);

				/// <summary>
				/// Runs on a thread-pool thread, and Evaluate blocks it until the download ends.
				/// Evaluate catches its own errors, so this handler sees only errors raised outside
				/// it, and the message box is shown from that thread.
				/// </summary>
				protected virtual void Import(WFS_Client client)
				{
						try
						{
								client.DownloadCanceled    += Client_DownloadCanceled;
								client.DownloadCompleted   += Client_DownloadCompleted;
								client.Evaluate();
						}
						catch (SystemException er)
						{
								MessageBox.Show(er.Message);
								log.Exception(er);
						}
				}

				private void Client_DownloadCanceled()
				{
						downloadCanceled?.Invoke(new EventArgs());
				}

				private void Client_DownloadCompleted()
				{
						downloaded?.Invoke(new EventArgs());
						// downloaded is raised even after a cancel request, but draw runs only
						// when the token was not cancelled.
						if (!cts.IsCancellationRequested)
						{
								draw();
						}
						else
						{
								log.Print("nothing to draw");
						}

				}

				/// <summary>
				/// 使用中で明示的に使用されているリソースをすべてクリーンアップします。
				/// </summary>
				/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
				protected override void Dispose(bool disposing)
				{
						// Disposes only the designer's container here; the base class releases its
						// own resources.
						if (disposing && (components != null)) { components.Dispose(); }
						base.Dispose(disposing);
				}

				#region Windows の設計 で生成されたコード

				/// <summary>
				/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
				/// コード エディタで変更しないでください。
				/// </summary>
				private void InitializeComponent()
				{
						this.components = new System.ComponentModel.Container();
						this.Insert = new System.Windows.Forms.Button();
						this.help_Provider = new System.Windows.Forms.HelpProvider();
						this.Validator_error = new System.Windows.Forms.ErrorProvider(this.components);
						((System.ComponentModel.ISupportInitialize)(this.Validator_error)).BeginInit();
						this.SuspendLayout();
						// 
						// Insert
						// 
						this.Insert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
						this.Insert.Location = new System.Drawing.Point(12, 619);
						this.Insert.Name = "Insert";
						this.Insert.Size = new System.Drawing.Size(113, 23);
						this.Insert.TabIndex = 7;
						this.Insert.Text = "IDS_WFS_Button_Insert";
						this.Insert.UseVisualStyleBackColor = true;
						this.Insert.Click += new System.EventHandler(this.Insert_btn_Click);
						// 
						// Validator_error
						// 
						this.Validator_error.ContainerControl = this;
						// 
						// WFS_Import_Form
						// 
						this.AcceptButton = this.Insert;
						this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
						this.ClientSize = new System.Drawing.Size(654, 655);
						this.Controls.Add(this.Insert);
						this.Name = "WFS_Import_Form";
						this.Text = "IDS_WFS_Header";
						((System.ComponentModel.ISupportInitialize)(this.Validator_error)).EndInit();
						this.ResumeLayout(false);
				}

				#endregion

		}
}
