/*
 * Base for the GIS commands: it wraps ZWGeo_cmd initialization and offers a selection step that
 * keeps only the objects ShpEntityFactory can turn into shape entities. askForItems passes the
 * chosen ids to SetItems, which rebuilds the items collection that subclasses then read.
 */
using System;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices.Core;
using ZwSoft.ZwCAD.EditorInput;
using Library;
using GIS;
using ZWGeo;
using TORSATOR.Services;

namespace TORSATOR
{
	public abstract class Gis_cmd : ZWGeo_cmd
	{
		protected virtual ErrorStatus initialize()
		{
            var r = base.Init();

            if (r != ErrorStatus.OK)
            {
                return r;
            }

			return ErrorStatus.OK;
		}

        protected ErrorStatus askForItems(String prompt)
        {
            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // An existing pre-selection is used as is, and the user is prompted only when there is
            // none.
            var ss = ed.SelectImplied();

            if (ss.Status == PromptStatus.OK)
            {
                SetItems(ss.Value);
                return ErrorStatus.OK;
            }

            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.MessageForAdding = prompt;

            ss = ed.GetSelection(pso);

            if (ss.Status != PromptStatus.OK)
            {
                return ErrorStatus.Cancel;
            }

            SetItems(ss.Value);
            return ErrorStatus.OK;
        }

        protected virtual void SetItems(SelectionSet ss)
        {
            // The transaction only serves the ShpEntityFactory checks and is committed after every
            // id is filtered.
            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // A new collection is made on each call, so earlier results are dropped; a set
                // with no matching objects leaves it empty.
                items = new ObjectIdCollection();

                foreach (ObjectId item in new ObjectIdCollection(ss.GetObjectIds()))
                {
                    if (ShpEntityFactory.Create(item, tr) != null)
                    {
                        items.Add(item);
                    }
                }
                
                tr.Commit();
            }
        }
        protected virtual ObjectIdCollection items { get; private set; }
	}
}
