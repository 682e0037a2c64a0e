/*
 * Shows a map page in an embedded WebView2 and turns the page the user ends on into OSM_Params.
 * Load starts the browser and sets captions from the text provider. Insert sets OK and closes the
 * form. FormClosing then parses the current link with LeafletParamsFactory and adds the view's
 * pixel size.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using Library;

namespace OSM.view
{
	public class NanoBrowser_Form : Form
	{
		string _cachePath;
		ITextProvider _txts;

		OSM_Params _selectedParams;
		public string SelectedLink = null;

		System.ComponentModel.IContainer components = null;
		Button Insert_btn;
		WebView2 Browser_view;

		public NanoBrowser_Form(string cachePath, ITextProvider txts,string defaultView)
		{
			_cachePath=cachePath;
			_txts=txts;
			DefaultMapLink = defaultView;
			StartPosition=FormStartPosition.CenterParent;
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e)
		{
			InitBrowser();

			Text=_txts.get("IDS_OSM_Header");
			Insert_btn.Text=_txts.get("IDS_OSM_Insert_button");
		}

		string DefaultMapLink{get;}
		
		/// <summary>
		/// Runs as async void from Load, so it catches its own failures and shows them in a message
		/// box.
		/// </summary>
		public async void InitBrowser()
		{
			try
			{
				await InitializeWebView2Async();
				Browser_view.CoreWebView2.Navigate(DefaultMapLink);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		internal OSM_Params SelectedParams()
		{
			return _selectedParams;
		}

		async Task InitializeWebView2Async()
		{ 
			CoreWebView2EnvironmentOptions options = new CoreWebView2EnvironmentOptions();
			// A null first argument uses the installed runtime, and the cache path becomes the
			// browser's user data folder.
			CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null,_cachePath,options);
			await Browser_view.EnsureCoreWebView2Async(environment);
			
		}

		/// <summary>
		/// Runs on every close, not only after Insert; callers use the result only when the dialog
		/// returned OK, so a failure here shows its message and turns the result into Cancel.
		/// </summary>
		void OnClosing(object sender, FormClosingEventArgs e)
		{
			try{

				SelectedLink = Browser_view.CoreWebView2.Source;
				_selectedParams= OSM.Leaflet.LeafletParamsFactory.Create_From_OSM_Address(SelectedLink);
				// Stored under "Width" and "Height" so that OSM_Params.GetInt can read them.
				_selectedParams.Add(new OSM_WidthParam(Browser_view.Width));
				_selectedParams.Add(new OSM_HeightParam(Browser_view.Height));
			}catch(Exception ex){
				MessageBox.Show(ex.Message);
				DialogResult=DialogResult.Cancel;
			}
		}
		void Insert_btn_Click(object sender, EventArgs e)
		{
			DialogResult=DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Anchors keep the browser filling the form and the button at the bottom right on resize;
		/// Enter triggers Insert.
		/// </summary>
		void InitializeComponent()
		{
			Insert_btn=new Button();
			Browser_view=new WebView2();
			((System.ComponentModel.ISupportInitialize)Browser_view).BeginInit();
			SuspendLayout();

			Insert_btn.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
			Insert_btn.Location=new System.Drawing.Point(714,806);
			Insert_btn.Name="Insert_btn";
			Insert_btn.Size=new System.Drawing.Size(75,23);
			Insert_btn.TabIndex=0;
			Insert_btn.Text="_wstaw";
			Insert_btn.UseVisualStyleBackColor=true;
			Insert_btn.Click+=new EventHandler(Insert_btn_Click);

			Browser_view.AllowExternalDrop=true;
			Browser_view.Anchor=AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
			Browser_view.BackColor=System.Drawing.SystemColors.ActiveCaption;
			Browser_view.CreationProperties=null;
			Browser_view.DefaultBackgroundColor=System.Drawing.Color.White;
			Browser_view.Location=new System.Drawing.Point(0,0);
			Browser_view.Name="Browser_view";
			Browser_view.Size=new System.Drawing.Size(801,800);
			Browser_view.TabIndex=1;
			Browser_view.ZoomFactor=1d;

			AcceptButton=Insert_btn;
			AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			AutoScaleMode=AutoScaleMode.Font;
			ClientSize=new System.Drawing.Size(801,841);
			Controls.Add(Browser_view);
			Controls.Add(Insert_btn);
			Name="NanoBrowser_Form";
			Text="NanoBrowser_Form";
			FormClosing+=new FormClosingEventHandler(OnClosing);
			Load+=new EventHandler(OnLoad);
			((System.ComponentModel.ISupportInitialize)Browser_view).EndInit();
			ResumeLayout(false);
		}
	}
}
