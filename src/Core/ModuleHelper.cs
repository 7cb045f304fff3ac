/*
 * Loads a named module through the service locator's IModuleManager at most once per process,
 * remembering names in a static set.
 */
using System.Collections.Generic;
using CommonServiceLocator;
using Prism.Modularity;

namespace FenveLia.FA9600.Core.Helpers
{
    public static class ModuleHelper
    {
        private static readonly HashSet<string> loaded = new HashSet<string>();

        /// <summary>
        /// モジュールを一度だけ読み込む
        /// </summary>
        public static void LoadModuleOnce(string moduleName)
        {
            // Add returns false for a repeated name. The name is recorded before LoadModule runs,
            // so a load that fails is not tried again.
            if (loaded.Add(moduleName))
            {
                ServiceLocator.Current.GetInstance<IModuleManager>().LoadModule(moduleName);
            }
        }
    }
}
