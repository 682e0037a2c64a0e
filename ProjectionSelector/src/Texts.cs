/*
 * Supplies localized strings by ID from the ProjectionSelector_LP.dll resource assembly next to
 * this assembly. The resource manager is created on the first lookup and shared by all instances.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Library;

namespace ProjectionSelector
{
    class Texts : ITextProvider
    {
        /// <summary>
        /// Stays null if loading fails, so every later get call retries the load.
        /// </summary>
        static ResourceManager resourceManager = null;

        public string get(string ID)
        {
            if (null == resourceManager)
                initResources();
            try
            {
                return Texts.resourceManager.GetString(ID);
            }
            catch (Exception)
            {}
            // Reached when GetString throws, for example while the manager is still null.
            return "failed to load resource: " + ID;
        }

        void initResources()
        {
            try
            {
                string myDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                Assembly resLibAssembly = Assembly.UnsafeLoadFrom(myDir + @"\ProjectionSelector_LP.dll");
                Texts.resourceManager = new ResourceManager("LP.Properties.Resources", resLibAssembly);
            }
            catch (Exception) { }
        }
    }
}
