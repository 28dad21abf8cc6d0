using System;
using System.IO;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using MidaVo.Core.Helpers;
using MidaVo.Core.Model;
using MidaVo.Core.Repository;

namespace MidaVo.Droid
{
    /// <summary>
    /// Prepares the session before any screen: on first launch the database is made from the
    /// schema in Assets and the skin images are copied to the data folder; then the connection
    /// opens and the session (parameters, translations, company, terminal, user) is loaded.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            SharedModel.plataformEnum = SharedModel.PlataformEnum.Android;
            SharedModel.currentDB = "MidaVo";

            string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (!File.Exists(Path.Combine(dataFolder, SharedModel.currentDB + ".db")))
            {
                using (var schema = new StreamReader(Assets.Open("MidaVo.sql")))
                {
                    RepositoryCore.CreateDatabase(schema.ReadToEnd());
                }
                CopyAssets("SKIN", SharedModel.appResourcesPath);
            }

            SharedModel.openConn();
            GeneralHelpers.LoadAppStatus(false);
        }

        /// <summary>
        /// Copies the asset folder into the data folder, keeping files that are already there.
        /// </summary>
        void CopyAssets(string assetPath, string targetFolder)
        {
            string[] entries = Assets.List(assetPath);
            if (entries.Length == 0)
            {
                string target = Path.Combine(targetFolder, assetPath);
                if (File.Exists(target)) return;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (Stream source = Assets.Open(assetPath))
                using (Stream file = File.Create(target))
                {
                    source.CopyTo(file);
                }
                return;
            }
            foreach (string entry in entries)
            {
                CopyAssets(assetPath + "/" + entry, targetFolder);
            }
        }
    }
}
