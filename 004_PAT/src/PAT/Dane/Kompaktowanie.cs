/*
 * Compacts Jet database files through the JRO COM engine, either one file at a time or as a batch
 * queued beforehand. Callers add paths with DodajPlikDoKompaktowania, which skips duplicates.
 * KompaktujPliki then shows a small progress window, compacts each queued file through
 * CompactAccessDB and empties the queue. AnulujKompaktowanieListy empties the queue without
 * compacting anything. The queue is one static list shared by all callers, and a failure on one
 * file is only logged, so the batch continues.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VistaStyleProgressBar;
using ProgressBar = VistaStyleProgressBar.ProgressBar;


namespace PAT.Dane
{
    public static class Kompaktowanie
    {
        public static void CompactAccessDB(string plikMDB)
        {
            try
            {
                // The engine is created from its ProgID and called by reflection, so no
                // compile-time interop types are needed.
                object oJetEngine = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                // Every compaction writes to this same fixed temporary path, so two compactions
                // must not run at the same time.
                string _tmpMdbFile = Program.WorkingDirectory + @"\tmp\" + "tempdb.mdb";
                string _conStr = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + plikMDB + ";Jet OLEDB:Engine Type=5";
                string _newconStr = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _tmpMdbFile + ";Jet OLEDB:Engine Type=5";

                // CompactDatabase takes the source connection string first and the destination
                // second, so the compacted copy is written to the temporary file.
                object[] _vars = new object[2] { _conStr, _newconStr };
                oJetEngine.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, oJetEngine, _vars);
                // Releasing the COM object right away drops the engine reference without waiting
                // for garbage collection.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oJetEngine);
                oJetEngine = null;
                // File.Move will not overwrite an existing file, so the original is deleted before
                // the compacted copy is moved into its place.
                System.IO.File.Delete(plikMDB);
                System.IO.File.Move(_tmpMdbFile, plikMDB);
                System.IO.File.Delete(_tmpMdbFile);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers cannot tell whether the file
                // was compacted.
                Logger.LogError(ex);
            }
        }


        /// <summary>
        /// Queue of paths waiting for KompaktujPliki; it persists until that method or
        /// AnulujKompaktowanieListy clears it.
        /// </summary>
        private static List<string> listaPlikow = new List<string>();

        public static void DodajPlikDoKompaktowania(string plik)
        {
             // IndexOf compares strings exactly, so the same path written with different casing is
             // queued twice.
             int j = listaPlikow.IndexOf(plik);
             if (j < 0)
             {
                 listaPlikow.Add(plik);
             }
        }
         
        public static void KompaktujPliki()
        {
            // With an empty queue no window is shown, but the list is still cleared below.
            if (listaPlikow.Count > 0)
            {
                Form okno = new Form();
                okno.FormBorderStyle = FormBorderStyle.FixedSingle;
                // panel ogólny
                Panel panelOgolny = new Panel();
                panelOgolny.Dock = DockStyle.Fill;
                panelOgolny.Name = "PanelMenu";
                // komunikat
                Label label = new Label();
                label.Name = "label1";
                switch (Program.Language)
                {
                    case "PL": label.Text = "Trwa kompaktowanie"; break;
                    default: label.Text = "Compact data"; break;
                }
                label.Left = 10;
                label.Top = 10;
                label.AutoSize = true;
                panelOgolny.Controls.Add(label);
                // komunikat drugi
                Label label2 = new Label();
                label2.Name = "labelOpis";
                label2.Text = "";
                label2.AutoSize = false;
                label2.Left = 10;
                label2.Top = 45;
                label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // The width comes from the form's default client size, because the height is set
                // only later.
                label2.Width = okno.ClientRectangle.Width - 20;
                panelOgolny.Controls.Add(label2);
                // progres bar
                ProgressBar progres = new ProgressBar();
                progres.MinValue = 0;
                // The bar is set to i+1 before each file, so with 3 files it shows 1, 2, 3 and is
                // full while the last file compacts.
                progres.MaxValue = listaPlikow.Count;
                progres.Value = 0;
                progres.Left = 10;
                progres.Top = 70;
                progres.Width = okno.ClientRectangle.Width - 20;
                progres.Height = 15;
                progres.Animate = true;
                progres.StartColor = ProgramVisualStyle.KolorSelectTlo;
                progres.EndColor = ProgramVisualStyle.KolorSelectTlo;
                progres.Name = "progres";

                panelOgolny.Controls.Add(progres);
                okno.Controls.Add(panelOgolny);
                okno.WindowState = FormWindowState.Normal;
                okno.StartPosition = FormStartPosition.CenterScreen;
                okno.Height = 120;
                // Show is modeless and the loop below blocks the UI thread, so each control is
                // refreshed by hand to get painted.
                okno.Show();
                okno.Refresh();
                for (int i = 0; i < listaPlikow.Count; i++)
            {
                string plik = listaPlikow[i];
                ((ProgressBar)okno.Controls["PanelMenu"].Controls["progres"]).Value = i+1;
                ((ProgressBar)okno.Controls["PanelMenu"].Controls["progres"]).Refresh();
                // Shows the position in the queue, for example "2/5".
                okno.Controls["PanelMenu"].Controls["labelOpis"].Text = (i+1).ToString() + "/" + listaPlikow.Count.ToString();
                okno.Controls["PanelMenu"].Controls["labelOpis"].Refresh();
                CompactAccessDB(plik);
            }
            progres.Dispose();
            label.Dispose();
            label2.Dispose();
            panelOgolny.Dispose();
            okno.Close();
            okno.Dispose();
            }
            // The queue is cleared even when files failed, since failures never reach this method.
            listaPlikow.Clear();
        }

        public static void AnulujKompaktowanieListy()
        {
            listaPlikow.Clear();
        }
    }
}
