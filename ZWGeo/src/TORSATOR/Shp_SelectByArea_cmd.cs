/*
 * Runs TorsaTor_Select_ByArea: it obtains one reference object, from the active selection or by
 * prompting, and passes it to Shp_SelectorByArea, which performs the selection. The command is
 * flagged UsePickSet so that a selection made before it starts can be used.
 */
using System;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices.Core;
using ZwSoft.ZwCAD.EditorInput;
using ZWGeo;
using ZWLibrary;

namespace TORSATOR
{
	internal class Shp_SelectByArea_cmd : Gis_cmd
	{
		private const String commandName = "TorsaTor_Select_ByArea";
		
		public override String cmdname()
		{
			return commandName;
		}

		[CommandMethod(commandName, CommandFlags.UsePickSet)]
		public static void Select()
		{
			var c = new Shp_SelectByArea_cmd();
			if (c.initialize() != ErrorStatus.OK)
			{
				return;
			}

			c.evaluate();
		}

		protected override ErrorStatus initialize()
		{
			var r = base.initialize();
			if (r != ErrorStatus.OK)
			{
				return r;
			}

			r = askForItem();
			if (r != ErrorStatus.OK)
			{
				return r;
			}
			
			
			ToSelect = new ObjectIdCollection();
			return ErrorStatus.OK;
		}

		private ErrorStatus askForItem()
		{
            var pickedItems = SSGet.GetActive();

            if (pickedItems != null)
            {
                // An active selection is taken only when it holds exactly one object; with any
                // other count, Item keeps its default value and the method still returns OK.
                if (pickedItems.Count == 1)
                {
                    Item = pickedItems[0];
                }
            }
            else
            {
                var es = new EntitySelector(TorsaTor_Text.Get("IDS_SelectByArea_prompt"), "");
                // Any status other than OK from the prompt, such as a cancel, is passed back and
                // stops the command.
                var r = es.AskForEntity();

                if (r != ErrorStatus.OK)
                {
                    return r;
                }

                Item = es.Selected;
            }

			return ErrorStatus.OK;
		}

		public ObjectId Item { get; private set; }
		public ObjectIdCollection ToSelect { get; private set; }

		private void evaluate()
		{
			new Shp_SelectorByArea(Item).Evaluate();
		}
	}
}
