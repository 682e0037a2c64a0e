/*
 * Asks the user for a map view through a modal NanoBrowser_Form and keeps the result for
 * IOSM_Params_Provider callers.
 */
using System.Windows.Forms;
using OSM.view;
using Library;

namespace OSM
{
	public class OSM_NanoBrowser : IOSM_Params_Provider{
		OSM_Params _selParams = null;
		ITextProvider _txts;
		public OSM_Params SelectedParams()
		{
			return _selParams;
		}
		public string View;
		string _cache;
		public OSM_NanoBrowser(string cache,ITextProvider txts, string defaultView)
		{
			_cache=cache;
			_txts=txts;
			View=defaultView;
		}

		public void AskForParams()
		{
			using(var frm=new NanoBrowser_Form(_cache,_txts,View)){
				// On cancel, View and the earlier selection stay as they were.
				if(frm.ShowDialog()!=DialogResult.OK)
					return;
				// The next dialog then opens at the link the user last confirmed.
				View=frm.SelectedLink;
				_selParams=	frm.SelectedParams();
			}
		}
	}
}
