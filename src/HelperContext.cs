/*
 * Runs a tray-icon program that checks an update, then verifies invoice recipients on a background
 * worker. The constructor builds the tray menu, opens the local DB and starts the update check.
 * Its result restarts the program, exits, opens settings or calls StartVerify. StartVerify makes a
 * manager for the stored mode and a BackgroundWorker whose loop asks for the invoice after the
 * last verified id while bwRunning is true. The UI thread and the worker share the volatile flag,
 * the DB and the manager.
 */
using PrileLix.FatturazioneElettronica.Common;
using PrileLix.FatturazioneElettronica.Common.Fattura;
using System;
using System.Windows.Forms;
using PrileLix.FatturazioneElettronicaHelper.Managers;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using PrileLix.FatturazioneElettronicaHelper.LocalDatabase;
using PrileLix.FatturazioneElettronicaHelper.Interfaces;
using System.Threading;
using System.ComponentModel;
using PrileLix.RandomUpdater;

namespace PrileLix.FatturazioneElettronicaHelper
{
    class HelperContext : ApplicationContext
    {
        /// <summary>
        /// Turns the executing assembly's CodeBase URI into a local path, undoing escapes such as
        /// %20, and returns its folder.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
        private NotifyIcon trayIcon;
        /// <summary>
        /// Kept as fields so EnableButtons can switch them on and off as the worker starts and
        /// stops.
        /// </summary>
        private MenuItem mnStop = new MenuItem("Stop");
        private MenuItem mnStart = new MenuItem("Start");
        private MenuItem mnSettings = new MenuItem("Settings");
        private DB dB;
        private IApplicationManager app;
        private BackgroundWorker bw;
        /// <summary>
        /// Written by the menu handlers on the UI thread and read by the worker on each pass, so
        /// volatile keeps the worker from holding a stale copy.
        /// </summary>
        private volatile bool bwRunning;
        // Made on the thread that runs the tray icon; the worker hands every UI touch to it.
        private readonly SynchronizationContext ui = new WindowsFormsSynchronizationContext();
        public HelperContext()
        {
            try
            {
                // One string serves as balloon text, tooltip and the disabled first menu entry.
                string vstr = "Versione: " + Assembly.GetEntryAssembly().GetName().Version.ToString();
                mnStart.Click += MnStart_Click;
                mnStop.Click += MnStop_Click;
                mnSettings.Click += MnSettings_Click;
                // The icon starts as icooff and changes to icoon only when the worker loop begins.
                trayIcon = new NotifyIcon()
                {
                    BalloonTipTitle = "Fatturazione Elettronica Helper",
                    BalloonTipText = vstr,
                    Text = vstr,
                    Icon = Properties.Resources.icooff,
                    ContextMenu = new ContextMenu(new MenuItem[] {
                        new MenuItem(vstr) { Enabled=false },
                        mnStart,
                        mnStop,
                        mnSettings,
                        new MenuItem("Exit",Exit)
                    }),
                    Visible = true
                };
                dB = new DB();
                string exeDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string tempDir = Path.Combine(exeDirectory, "Temp");
                // Only Temp is created here; the AutoUpdate subfolder path is just handed to
                // Update.
                if (!Directory.Exists(tempDir))
                    Directory.CreateDirectory(tempDir);
                string autoUpdateDirectory = Path.Combine(exeDirectory, "Temp\\AutoUpdate");                
                // When no client identifier is stored, "?" is passed instead.
                Update au = new Update(
                    dB.GetSetting<string>(DB.Settings.IdentificativoCliente,"?"),
                    tempDir,
                    autoUpdateDirectory);
                au.OnResult += Au_OnResult;
                // Startup goes on in Au_OnResult; no verification begins until the update check
                // reports.
                au.CheckVersion();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void Au_OnResult(Update.UpdateResult result)
        {
            // Restart is tested first, so it wins even when HasError is also set.
            if (result.RestartApplication)
            {
                // Starts a fresh copy of the entry executable, then ends this process with code 0.
                Process.Start(Assembly.GetEntryAssembly().Location);
                Environment.Exit(0);
            }
            else if (result.HasError)
            {
                MessageBox.Show(result.ErrorMessage);
                // An error with CanRun true only shows the message; verification stays stopped
                // until Start is clicked.
                if (!result.CanRun)
                    Environment.Exit(0);
            }
            else
            {
                // -1 means no mode is stored yet, so settings open first, and StartVerify runs
                // only if the dialog ends with OK.
                if (dB.GetSetting<int>(DB.Settings.ModalitaFunzionamento, -1) == -1)
                    MnSettings_Click(this, null);
                else
                    StartVerify();
            }
        }
        private void MnStop_Click(object sender, EventArgs e)
        {
            // Only clears the flag; the loop ends at its next check, after the current invoice or
            // a 4-second sleep, and RunWorkerCompleted then resets the buttons.
            bwRunning = false;
        }
        private void MnStart_Click(object sender, EventArgs e)
        {
            StartVerify();
        }
        private void MnSettings_Click(object sender, EventArgs e)
        {
            SettingsForm sf = new SettingsForm(dB);
            // Cancel leaves verification stopped.
            if (sf.ShowDialog() == DialogResult.OK)
            {
                StartVerify();
            }
        }
        /// <summary>
        /// While running, only Stop is enabled; Start and Settings come back when the worker
        /// completes or StartVerify fails.
        /// </summary>
        private void EnableButtons(bool running)
        {
            mnStart.Enabled = !running;
            mnStop.Enabled = running;
            mnSettings.Enabled = !running;
        }
        void Exit(object sender, EventArgs e)
        {
            // The loop stops too, so it sends no further MainForm to the closing UI thread.
            bwRunning = false;
            trayIcon.Visible = false;
            Application.Exit();
        }
        private void StartVerify()
        {
            try
            {
                
                // The previous manager and worker are disposed before new ones replace them.
                if (app != null)
                    app.Dispose();
                if (bw != null)
                    bw.Dispose();
                // With no stored start date, the current time is used.
                DateTime dtStart = dB.GetSetting<DateTime>(DB.Settings.DateStart, DateTime.Now);

                // The stored int is cast to ModalitaEnum; -1 or any unknown value reaches default
                // and throws, which the catch below reports before leaving the buttons in the
                // stopped state.
                switch ((ModalitaEnum)dB.GetSetting<int>(DB.Settings.ModalitaFunzionamento, -1))
                {
                    case ModalitaEnum.Octopus:
                        // Every mode gets the same stored connection string, empty when none is
                        // saved, and the same start date.
                        app = new Octopus(
                            dB.GetSetting<string>(DB.Settings.ConnectionString, string.Empty),
                            dtStart);
                        break;
                    case ModalitaEnum.OctopusDotNet:
                        app = new OctopusDotNet(
                            dB.GetSetting<string>(DB.Settings.ConnectionString, string.Empty),
                            dtStart);
                        break;
                    case ModalitaEnum.ContoTouch:
                        app = new ContoTouch(
                            dB.GetSetting<string>(DB.Settings.ConnectionString, string.Empty),
                            dtStart);
                        break;
                    case ModalitaEnum.RistoTouch:
                        app = new RistoTouch(
                            dB.GetSetting<string>(DB.Settings.ConnectionString, string.Empty),
                            dtStart);
                        break;
                    default:
                        throw new NotImplementedException();
                }
                
                bw = new BackgroundWorker();
                bw.DoWork += Bw_DoWork;
                bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
                // The flag is set before the worker starts, so a Stop clicked at once is not
                // overwritten.
                bwRunning = true;
                bw.RunWorkerAsync();
                EnableButtons(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                EnableButtons(false);
            }
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs once the loop ends, whether by Stop, Exit or an exception caught in Bw_DoWork.
            trayIcon.Icon = Properties.Resources.icooff;
            EnableButtons(false);
        }

        /// <summary>
        /// Runs on the worker thread. The tray icon, MainForm and the error message are handed to
        /// the UI thread through ui.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // With no manager, the worker returns at once and the completed handler resets the
                // icon and buttons.
                if(app!=null)
                {
                    #region Loop
                    /*Ciclo Infinito*/
                    ui.Send(delegate { trayIcon.Icon = Properties.Resources.icoon; }, null);
                    while (bwRunning)
                    {
                        // Passes the last verified id, 0 when none is stored, and gets the next
                        // invoice id or null.
                        int? idfattura = app.GetProssimaFattura(dB.GetSetting<int>(DB.Settings.LastIdVerified, 0));
                        if (idfattura != null)
                        {
                            // A null result skips the check and marks the id as verified at once.
                            Anagrafica ana = app.GetDestinatarioErrato(idfattura.ToString());
                            if (ana != null)
                            {
                                try
                                {
                                    // Building the recipient is the check: trailing spaces are
                                    // trimmed from each field, and any exception, including
                                    // TrimEnd on a null field, skips the save below.
                                    DestinatarioFattura destinatario = new DestinatarioFattura(
                                        ana.RagioneSocialeCognome.TrimEnd(),
                                        ana.NomeBattesimo.TrimEnd(),
                                        ana.PartitaIVA.TrimEnd(),
                                        ana.CodiceFiscale.TrimEnd(),
                                        ana.CodiceDestinatarioSDI.TrimEnd(),
                                        ana.PEC.TrimEnd(),
                                        ana.Privato,
                                        ana.Indirizzo.TrimEnd(),
                                        ana.Cap.TrimEnd(),
                                        ana.Comune.TrimEnd(),
                                        ana.Provincia.TrimEnd(),
                                        ana.IdPaese.TrimEnd());
                                    // The id advances only after the recipient is built without
                                    // error.
                                    dB.SetSetting(DB.Settings.LastIdVerified, (int)idfattura);
                                }
                                catch (Exception exVerify)
                                {
                                    // Send blocks the worker until the dialog closes. If it is not
                                    // closed with OK, LastIdVerified stays unchanged. For example,
                                    // with last id 10 and invoice 11 failing, the next pass asks
                                    // again with 10.
                                    ui.Send(delegate
                                    {
                                        MainForm f = new MainForm(ana, app, exVerify);
                                        if (f.ShowDialog() == DialogResult.OK)
                                            dB.SetSetting(DB.Settings.LastIdVerified, (int)idfattura);
                                    }, null);
                                }
                            }
                            else
                                dB.SetSetting(DB.Settings.LastIdVerified, (int)idfattura);
                        }
                        // The 4000 ms pause happens only when no invoice is waiting; otherwise the
                        // next one is checked at once.
                        if (idfattura == null)
                            Thread.Sleep(4000);
                    }
                    /*-------------*/
                    #endregion
                }                
            }
            catch (Exception ex)
            {
                // Posted, not sent: when the program ends the UI thread no longer answers, and
                // the worker must not wait for it.
                ui.Post(delegate { MessageBox.Show(ex.Message); }, null);
            }
        }        
        
    }    
}
