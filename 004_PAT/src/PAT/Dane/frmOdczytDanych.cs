/*
 * Lets the user pick a measuring device and a serial port, finds the device and reads its stored
 * measurements into public fields for the caller. The constructor fills the port list and creates
 * one meter object per IMeterPat class found in DLLs beside the executable, with each meter's
 * events wired to this form. Start resolves the chosen meter (in "(auto)" mode, the first one
 * listed), and SearchForDevice runs an auto or manual search. The meter answers through
 * OnSearchEnd, which calls ReadMeasurements, and the read ends in OnEndReadData, which fills
 * MemoryData, MemoryDataMOC and dics. The meter handlers reach the controls through Invoke or
 * InvokeRequired checks. The shared abortButton flag decides whether the Close button aborts,
 * whether a failed auto search moves on to the next meter and whether a successful read closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.IO.Ports;
using System.Reflection;
using MeterReader;

namespace PAT.Dane
{
    public partial class frmOdczytDanych : Form
    {
        #region Variable

        /// <summary>
        /// Set to true once ReadMeasurePointData returns without throwing. When the Close button is
        /// not in abort mode, this flag makes it close with OK instead of Cancel.
        /// </summary>
        private bool _ReadCompleted;
        /// <summary>
        /// True when "(auto)" is the selected meter. It lets a failed search continue with the next
        /// meter in comboboxMeters.
        /// </summary>
        private bool autoSearch = true;
        /// <summary>
        /// True while a search or read is running. During that time the Close button aborts instead
        /// of closing. The flag is also checked before auto-closing after a good read and before
        /// chaining to the next meter.
        /// </summary>
        private bool abortButton = false;
        /// <summary>
        /// One of the instances in _Meters, picked by CreateMeterObject. It is null when no name
        /// matched, and it is disposed and cleared when the form closes.
        /// </summary>
        private Meter patMeter = null;
        /// <summary>
        /// Port reported by OnSearchEnd when a meter was found, otherwise null. ReadMeasurements
        /// does nothing while it is null.
        /// </summary>
        private string comPort = null;
        /// <summary>
        /// Name of the last meter matched in _Meters. Its value survives a failed match.
        /// </summary>
        public string MeterName = "";

        /// <summary>
        /// Holds one instance per loaded meter type, in the same order as their names follow
        /// "(auto)" in comboboxMeters.
        /// </summary>
        private List<Meter> _Meters = new List<Meter>();

        public string MemoryData = null;    //obraz pamieci PAT
        public string MemoryDataMOC = null; //obraz pamieci MOC
        public List<Dictionary<string, string>> dics;   //zebrane dane

        #endregion

        #region Constructor and destructor

        public frmOdczytDanych()
        {
            InitializeComponent();

            // Ikona programu
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // Failures in styling or loading are only logged, so the form still opens with
            // whatever was filled before the exception.
            try
            {
                // Nadanie stylu  
                Program.Lang.WczytajAutoDlaKontenera(Controls, true, this.Name);
                ProgramVisualStyle.SetStyleWindows(this);

                // Passing true also loads the meter DLLs and resets the Close button text.
                LoadMetersAndPorts(true);

                labelMeterInfo.Text = Program.Settings.MeterInfo;
                labelMeterInfoText.Visible = true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        #endregion

        //##################################################################################################################
        #region event from PAT Meter

        private void SetMeterEvents(Meter meter)
        {
            // Meter instances come from an "as Meter" cast in FillComboboxMeterName, which yields
            // null for a type that isn't a Meter.
            if (meter != null)
            {
                meter.OnSearchCom += OnSearchCom;
                meter.OnEndSearch += OnSearchEnd;
                meter.OnEndReadData += new EventEndReadDataHandler(OnEndReadData);
                meter.OnProgresReadData += new EventProgresReadDataHandler(OnProgresReadData);
                meter.OnStatusChange += new EventStatusChangeHandler(OnStatusChange);
            }
        }

        /// <summary>
        /// Shows the localized COUNT text followed by the current item number, for example "COUNT
        /// 12". Only number is displayed.
        /// </summary>
        private void OnProgresReadData(int number, int countNumber, bool procent)
        {
            labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), Program.Lang.ReadString(Name, "COUNT", "!!!") + " " + number.ToString());
        }

        private void OnStatusChange(string tex)
        {
            labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), tex);
        }

        /// <summary>
        /// Maps the read result to a localized message. The two port errors append the port name,
        /// and a result not listed in the switch leaves the text empty, which clears the label. The
        /// interface is then re-enabled, and the outcome decides the bar colour, which data is kept
        /// and whether the dialog closes.
        /// </summary>
        private void OnEndReadData(MeterReader.MeterReadResult result)
        {
            string Tex = "";

            switch (result)
            {
                case MeterReadResult.ComNotExist: Tex = Program.Lang.ReadString(Name, "BrakPortuCOM", "!!!") + comPort;
                    break;
                case MeterReadResult.DataNotReceived: Tex = Program.Lang.ReadString(Name, "MiernikNieOdpowiada", "!!!") + comPort;
                    break;
                case MeterReadResult.EmptyLog: Tex = Program.Lang.ReadString(Name, "BrakDanych", "!!!");
                    break;
                case MeterReadResult.OK: Tex = Program.Lang.ReadString(Name, "ReadOK", "!!!");
                    break;
                case MeterReadResult.ReceivedDataEror: Tex = Program.Lang.ReadString(Name, "Eror", "!!!");
                    break;
                case MeterReadResult.DataUnComplete : Tex = Program.Lang.ReadString(Name, "DaneNiekompletne", "!!!");
                    break;
            }

            labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), Tex);

            SwitchToInterfaceReadyMode();
            
            // On any failure the text and bar turn red, and both memory images are cleared so the
            // caller never receives a partial image.
            if (result != MeterReadResult.OK)
            {
                this.Invoke(new Action(() => labelCounterData.ForeColor = Color.Red));

                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new DelegateProgressBarValue(this.ProgressBarResultNotOK));
                }

                MemoryData = null;

                MemoryDataMOC = null;

                if (result == MeterReadResult.ComNotExist)
                {
                    // Passing false refreshes only the port list. The meter objects and their
                    // event wiring stay as they are.
                    this.Invoke(new Action(() => LoadMetersAndPorts(false)));  //odswieze liste portow
                }
            }
            else // read ok
            {
                this.Invoke(new Action(() => labelCounterData.ForeColor = SystemColors.MenuText));

                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new DelegateProgressBarValue(ProgressBarResultOK));
                }

                if (patMeter != null)
                {
                    // GetMeterTypes admits only classes with an IMeterPat interface, so this cast
                    // fits every meter loaded from the DLLs.
                    var tmp = patMeter as IMeterPat;
                    MemoryData = tmp.ObrazPamieci;

                    MemoryDataMOC = tmp.ObrazPamieciMOC;

                    dics = new List<Dictionary<string, string>>();

                    dics = patMeter.ExportMeasurePointDataToListDictionary();
                }

                // Blocks the calling thread for one second before the dialog may close.
                Thread.Sleep(1000);

                // Closes with OK only if abortButton is still true, meaning the user has not
                // pressed abort in the meantime. Either both memory images or a dictionary list
                // must be present.
                if (((MemoryData != null) && (MemoryDataMOC != null) && abortButton) || (dics != null && abortButton)) //zamknijmy okno
                    SetDialogResult(DialogResult.OK);
            }
        }
       
        /// <summary>
        /// Shows which port the meter is probing right now, marshalling to the UI thread when
        /// needed. Errors are only logged.
        /// </summary>
        private void OnSearchCom(string com)
        {
            string tmp = Program.Lang.ReadString(Name, "SearchCom", "!!!") + " " + com;

            try
            {
                if (labelCounterData.InvokeRequired)
                {
                    labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), tmp);
                }
                else
                {
                    labelCounterData.Text = tmp;

                }

            }

            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// On success, stores the port, shows the meter's reply and starts reading right away
        /// inside this handler. On failure, clears the port, marks the status red and resets the
        /// bar. In auto mode with abort still active, it then tries the next listed meter;
        /// otherwise it returns the Close button to its normal role.
        /// </summary>
        private void OnSearchEnd(bool MeterWasFound, string ComPortName,string meterReply)
        {
            try
            {
                if (MeterWasFound == true && string.IsNullOrEmpty(ComPortName) == false)
                {
                    SetMeterImage(MeterName);
                    labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), Program.Lang.ReadString(Name, "FoundMeterOn", "!!!") + " " + ComPortName +" : "+ meterReply);

                    comPort = ComPortName;

                    labelCounterData.ForeColor = SystemColors.MenuText;

                    // The read completes through OnEndReadData, which is raised by the meter.
                    ReadMeasurements();
                }
                else // nie znaleziono miernika
                {
                    labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), Program.Lang.ReadString(Name, "NoFoundMeter", "!!!"));

                    comPort = null;

                    labelCounterData.ForeColor = System.Drawing.Color.Red;

                    SwitchToInterfaceReadyMode();

                    if (progressBar1.InvokeRequired)
                    {
                        progressBar1.Invoke(new DelegateProgressBarValue(this.ProgressBarResetValue));
                    }
                    else
                    {
                        ProgressBarResetValue();
                    }

                    #region Szukaj kolejnego

                    // This is true only while auto mode is on and the user has not aborted.
                    // Pressing abort clears abortButton, which stops the chain of searches through
                    // the meter list.
                    if (autoSearch && abortButton)
                    {
                        try
                        {
                            // Keeps the Close button acting as abort while the next meter is
                            // searched.
                            SetAbortButtonOn();
                            
                            if (comboboxMeters.InvokeRequired)
                            {
                                // SearchNextMeter reads the combobox and starts a new search that
                                // changes several controls, so it runs on the combobox's thread.
                                comboboxMeters.Invoke(new DelegateSearchNextMeter(SearchNextMeter));
                            }
                            else
                            {
                                SearchNextMeter();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("Problem z wyszukaniem następnego miernika:\n" + ex.Message);
                        }
                    }
                    #endregion
                    else
                    {
                        SetAbortButtonOff();
                    }

                    if (ButtonClose.InvokeRequired)
                    {
                        ButtonClose.Invoke(new DelegateEnable(this.EnableControl), ButtonClose, true);
                    }
                    else
                    {
                        ButtonClose.Enabled = true;
                    }
                }
            }

            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Fills the bar completely in red to show a failed read.
        /// </summary>
        private void ProgressBarResultNotOK()
        {
            progressBar1.Styl = VistaStyleProgressBar.StylePaska.Grad;
            progressBar1.StartColor = Color.Red;
            progressBar1.EndColor = Color.Red;
            progressBar1.Value = progressBar1.MaxValue;
            progressBar1.Animate = true;
        }

        /// <summary>
        /// Fills the bar completely in the style's selection colour to show a good read.
        /// </summary>
        private void ProgressBarResultOK()
        {
            progressBar1.Styl = VistaStyleProgressBar.StylePaska.Grad;
            progressBar1.StartColor = ProgramVisualStyle.KolorSelectTlo;
            progressBar1.EndColor = ProgramVisualStyle.KolorSelectTlo;
            progressBar1.Value = progressBar1.MaxValue;
            progressBar1.Animate = true;
        }

        /// <summary>
        /// Target of DelegateSetControlState, so a visibility change can be marshalled with
        /// Control.Invoke.
        /// </summary>
        private void SetControlState(Control control, bool IsVisisble)
        {
            control.Visible = IsVisisble;
        }

        public delegate void DelegateSetControlState(Control control, bool IsVisisble);
        #endregion

        //##################################################################################################################
        #region Delegaty

        private void ShowStatus(string txt)
        {
            // Used by SetLabelsDefaultValues through an Invoke on labelCOM, but it writes
            // labelStan.
            labelStan.Text = txt;
        }

        private void ShowInfo(string txt)
        {
            labelCounterData.Text = txt;
        }

        private void EnableControl(Control control, bool enabled)
        {
            control.Enabled = enabled;
        }

        private void SetText(Control sender, string text)
        {
            sender.Text = text;
        }

        /// <summary>
        /// Same red bar as ProgressBarResultNotOK, and it also turns the counter label red. Used
        /// when no meter was found.
        /// </summary>
        private void ProgressBarResetValue()
        {
            progressBar1.Styl = VistaStyleProgressBar.StylePaska.Grad;
            labelCounterData.ForeColor = Color.Red;
            progressBar1.StartColor = Color.Red;
            progressBar1.EndColor = Color.Red;
            progressBar1.Value = progressBar1.MaxValue;
            progressBar1.Animate = true;
        }

        /// <summary>
        /// Zmien interfejs na tryb usuakiwania
        /// </summary>
        private void SwitchToInterfaceSearchMode()
        {
            // Locks the meter and port choices and Start during a search, and switches the bar to
            // the animated glow style.
            labelCOM.Enabled = false;
            comboBoxCOM.Enabled = false;
            comboboxMeters.Enabled = false;
            ButtonStart.Enabled = false;
            progressBar1.Styl = VistaStyleProgressBar.StylePaska.GlowAnim;
            progressBar1.GlowColor = ProgramVisualStyle.KolorSelectTlo;
            progressBar1.Animate = true;
        }

        /// <summary>
        /// Zmien interfejs na normlany
        /// </summary>
        private void SwitchToInterfaceReadyMode()
        {
            // Always uses Invoke because this runs from meter events. Control.Invoke on the owning
            // thread simply runs the delegate there directly.
            this.labelCOM.Invoke(new DelegateEnable(this.EnableControl), labelCOM, true);
            this.comboBoxCOM.Invoke(new DelegateEnable(this.EnableControl), comboBoxCOM, true);
            this.comboboxMeters.Invoke(new DelegateEnable(this.EnableControl), comboboxMeters, true);
            this.ButtonStart.Invoke(new DelegateEnable(this.EnableControl), ButtonStart, true);
        }
        #endregion

        //##################################################################################################################
        #region Search

        private void SearchForDevice()
        {
            // Puts the Close button in abort mode and clears any earlier memory images before a
            // new search starts.
            SetAbortButtonOn();

            MemoryData = null;
            MemoryDataMOC = null;

            labelCOM.Enabled = false;
            comboBoxCOM.Enabled = false;
            comboboxMeters.Enabled = false;
            ButtonStart.Enabled = false;

            SwitchToInterfaceSearchMode();

            labelCounterData.ForeColor = SystemColors.MenuText;
            labelStan.Text = Program.Lang.ReadString(Name, "START", "!!!"); //"Start";

            // Repaints immediately so the START text shows before the short Sleep blocks the UI
            // thread.
            Refresh();

            Thread.Sleep(100);


            labelStan.Text = Program.Lang.ReadString(Name, "SEARCH", "!!!"); //"Szukanie miernika";
            labelStan.Refresh();

            if (patMeter != null)
            {
                patMeter.AllowConnection();

                // Index 0 is the localized Auto entry that LoadMetersAndPorts inserts at the top,
                // so index 0 searches all ports. Any other index probes only the chosen port name.
                // The results arrive through OnSearchCom and OnSearchEnd.
                if (comboBoxCOM.SelectedIndex == 0)
                {
                    patMeter.AutoSearch();
                }
                else
                {
                    labelCounterData.Text = Program.Lang.ReadString(Name, "SearchCom", "!!!") + " " + comboBoxCOM.SelectedItem.ToString();

                    // This local variable shadows the field. The comPort field is set only in
                    // OnSearchEnd.
                    string comPort = comboBoxCOM.SelectedItem.ToString();

                    patMeter.ManualSearch(comPort);
                }
            }
        }
        #endregion
           
        //##################################################################################################################
        #region Read data

        private void ReadMeasurements()
        {
            // Requires a port from a successful search. It is called from OnSearchEnd after
            // comPort has been assigned.
            try
            {
                if (comPort == null)
                {
                    return;
                }

                SetLabelsDefaultValues();

                if (patMeter != null)
                {
                    // The read result is not checked here. _ReadCompleted becomes true whenever
                    // this call does not throw, and the outcome is reported through OnEndReadData.
                    patMeter.ReadMeasurePointData();
                    _ReadCompleted = true;
                }

               
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Writes READ to the status label through ShowStatus and PREPARING to the counter label.
        /// Invoke failures are logged with their message.
        /// </summary>
        private void SetLabelsDefaultValues()
        {
            try
            {
                labelCOM.Invoke(new DelegateAddTextInfo(ShowStatus), Program.Lang.ReadString(Name, "READ", "!!!"));
                labelCounterData.Invoke(new DelegateAddTextInfo(ShowInfo), Program.Lang.ReadString(Name, "PREPARING", "!!!"));
            }
            catch (Exception ex)
            {
                Logger.LogError("Problem z Invoke w formce mierniki - STAN: Pobiera dane:\n" + ex.Message);
            }
        }
        #endregion

        #region Event from screen

        /// <summary>
        /// If no serial port exists, the dialog closes at once with Cancel. The constructor has
        /// already shown the localized notice.
        /// </summary>
        private void frmOdczytDanych_Shown(object sender, EventArgs e)
        {
            if (NoSerialPortsConnected())
            {
                SetDialogResult(DialogResult.Cancel);
            }
        }
       
        /// <summary>
        /// Has three roles: during a search or read it aborts the meter and turns back into a Close
        /// button; after a read attempt it closes with OK; otherwise it closes with Cancel.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            try
            { 
                if (abortButton)
                {
                    if (patMeter != null)
                    {
                        patMeter.AbortConnection();
                    }

                    // Clearing abortButton here also stops OnSearchEnd from moving on to the next
                    // meter and stops OnEndReadData from auto-closing.
                    SetAbortButtonOff();
                }
                else if (_ReadCompleted)
                {
                    SetDialogResult(DialogResult.OK);
                }
                else
                {
                    SetDialogResult(DialogResult.Cancel);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Problem z zamknięciem formki mierniki:\n");
                Logger.LogError(ex);

                // Any exception while closing still ends the dialog, with Abort as the result.
                SetDialogResult(DialogResult.Abort);
            }
        }
        #endregion

        #region Close form

        /// <summary>
        /// Disposes only the active meter instance and drops the reference to it.
        /// </summary>
        private void frmOdczytDanych_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (patMeter != null)
            {
                patMeter.Dispose();
                patMeter = null;
            }
        }
        #endregion

        #region Button

        /// <summary>
        /// Sets the flag, then relabels and enables the Close button as abort, using Invoke when
        /// called off the UI thread.
        /// </summary>
        private void SetAbortButtonOn()
        {
            abortButton = true;

            string text = Program.lang.ReadString(Name, "ButtonAbort", "!!!ButtonAbort");

            if (ButtonClose.InvokeRequired)
            {
                ButtonClose.Invoke(new DelegateText(this.SetText), ButtonClose, text);
                ButtonClose.Invoke(new DelegateEnable(this.EnableControl), ButtonClose, true);
            }
            else
            {
                ButtonClose.Enabled = true;
                ButtonClose.Text = text;
            }
        }
        
        /// <summary>
        /// Clears the flag and restores the Close caption. The enabled state is left unchanged.
        /// </summary>
        private void SetAbortButtonOff()
        {
            abortButton = false;

            string text = Program.lang.ReadString(Name, "ButtonClose", "!!!ButtonClose");

            if (ButtonClose.InvokeRequired)
            {
                ButtonClose.Invoke(new DelegateText(this.SetText), ButtonClose, text);
            }
            else
            {
                ButtonClose.Text = text;
            }
        }

        /// <summary>
        /// Setting DialogResult on a form shown modally closes it.
        /// </summary>
        private void SetDialogResult(DialogResult result)
        {
            DialogResult = result;
        }
        #endregion
             
        //##################################################################################################################
        #region Metody z tłum. na rozszerzenia

        private void SearchNextMeter()
        {
            // Works only in auto mode. It finds the current meter's name in the combobox and moves
            // to the item after it. For example, with items "(auto)", "A", "B": after A fails, B
            // is created and searched; after B fails, index+1 equals Count and the abort mode is
            // switched off.
            if (autoSearch)
            {
                try
                {
                    // If patMeter is null, the cast gives null and the next call throws. That
                    // exception is caught and logged.
                    IMeterName tmpMeter = patMeter as IMeterName;

                    string currentMeterName = tmpMeter.GetMeterName();

                    int index = comboboxMeters.Items.IndexOf(currentMeterName);

                    if (index > -1 && index + 1 < comboboxMeters.Items.Count && comboboxMeters.Items[index + 1] != null)
                    {
                        string nextMeter = comboboxMeters.Items[index + 1].ToString();

                        CreateMeterObject(nextMeter);

                        SearchForDevice();
                    }
                    else
                    {
                        SetAbortButtonOff();
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Stworz obiekt miernika na podstawie iformacji podany ciągu znaków
        /// </summary>
        /// <param name="meterString"></param>
        private void CreateMeterObject(string meterString)
        {
            // Keeps only the first space-separated token. For example, "X 200" becomes "X", and a
            // name without spaces stays whole.
            string[] s = meterString.Split(' ');

            if (s.Length > 0 && s[0] != null)
            {
                meterString = s[0];
            }

            if (meterString != null && meterString != "")
            {
                #region New way 

                // Compares against each instance's MeterName property. When nothing matches,
                // patMeter becomes null and the MeterName field keeps its previous value.
                patMeter = _Meters.Find(m => m.MeterName == meterString);

                #endregion

                if (patMeter != null)
                {
                    MeterName = meterString;
                }
            }
        }

        /// <summary>
        /// Rebuilds both the meter list and the combobox. "(auto)" always sits at index 0, followed
        /// by one name per created meter in load order.
        /// </summary>
        private void FillComboboxMeterName()
        {
            try
            {
                string zendeviaDefaultMeter = "(auto)";
                comboboxMeters.Items.Clear();
                comboboxMeters.Items.Add(zendeviaDefaultMeter);

                try
                {
                    //18.12.2019 przerzucenie na dynamiczne wczytywanie miernikow 
                    _Meters.Clear();

                    // Any failure while loading ends this loop, and the exception is logged.
                    // Meters created before the failure stay in the list.
                    var libs = GetDllList();

                    foreach (var lib in libs)
                    {
                        //Read the DLL file into memory, and read the types contained witihin it
                        Assembly ass = Assembly.LoadFile(lib);
                      
                        Type[] types;

                        try
                        {
                            types = ass.GetTypes();
                        }
                        catch (ReflectionTypeLoadException ex)
                        {
                            // A partly loadable assembly still gives its loadable types. The
                            // entries that failed to load are null, and GetMeterTypes skips them.
                            types = ex.Types;
                        }
                        var meterTypes = GetMeterTypes(types);

                        // Create instance
                        foreach (Type type in meterTypes)
                        {
                            #region New way 

                            // Needs a public parameterless constructor. If there is none, this
                            // returns null and the Invoke call throws into the catch below.
                            var ctor = type.GetConstructor(new Type[] { });

                            var newMeter = ctor.Invoke(new object[] { }) as IMeterName;

                            string meterName = newMeter.GetMeterName();

                            var meter = newMeter as Meter;

                            SetMeterEvents(meter);
                            _Meters.Add(meter);

                            comboboxMeters.Items.Add(meterName);

                            #endregion
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                // "(auto)" is at index 0, which fails the >0 test in SelectMeterInCombobox. Both
                // of its branches then select index 0.
                SelectMeterInCombobox(zendeviaDefaultMeter);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
        #region new way

        /// <summary>
        /// Collects files in the executable's folder whose full path contains "MeterReader" and
        /// whose extension is ".dll" in any letter case. Any I/O error yields the files found so
        /// far, or an empty list.
        /// </summary>
        private IList<string> GetDllList()
        {
            IList<string> list = new List<string>();

            try
            {
                string filePath = Path.GetDirectoryName(Application.ExecutablePath);

                foreach (var file in Directory.GetFiles(filePath))
                {
                    if (file.Contains("MeterReader"))
                    {
                        FileInfo f = new FileInfo(file);

                        if (f.Extension.ToLower() == ".dll")
                        {
                            list.Add(file);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return list;
        }
        #endregion

        /// <summary>
        /// A name found at index 0 or not found at all falls to the else branch, which selects
        /// index 0 in both cases. The lock is taken on the combobox object itself.
        /// </summary>
        private void SelectMeterInCombobox(string zendeviaDefaultMeter)
        {
            lock (comboboxMeters)
            {
                if (zendeviaDefaultMeter != null && zendeviaDefaultMeter != "" && comboboxMeters.Items.IndexOf(zendeviaDefaultMeter) > 0)
                {
                    comboboxMeters.SelectedIndex = comboboxMeters.Items.IndexOf(zendeviaDefaultMeter);
                }
                else
                {
                    comboboxMeters.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Pobierz typy mierników z dll
        /// </summary>
        /// <param name="iTypes"></param>
        /// <returns></returns>
        private Type[] GetMeterTypes(Type[] iTypes)
        {
            // Keeps public classes that have an interface named "IMeterPat". The lookup is by name
            // only, so the interface's namespace does not matter.
            List<Type> tmpTypes = new List<Type>();

            foreach (var type in iTypes)
            {
                if (type != null && type.IsClass && !type.IsNotPublic)
                {
                    //First we make sure that the type supports the interface
                    var consoleAppType = type.GetInterface("IMeterPat");
                                        
                    if (consoleAppType != null)
                    {
                        tmpTypes.Add(type);
                    }
                }
            }

            return tmpTypes.ToArray();
        }

        /// <summary>
        /// Tells the current meter to stop its search before a specific meter replaces it. Errors
        /// are only logged.
        /// </summary>
        private void EndPreviousSearching()
        {
            try
            {
                if (patMeter != null)
                {
                    patMeter.EndSearch();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Resolves the selection to a meter name and starts the search. With no selection it uses
        /// the first item. With "(auto)" it uses the first real meter, for example "A" from
        /// "(auto)", "A", "B", and turns auto mode on. A specific choice turns auto mode off and
        /// ends any running search.
        /// </summary>
        private void CreateMeterObject()
        {
            try
            {
                string selectedItem = "";

                if (comboboxMeters.Items.Count > 0)
                {
                    selectedItem = comboboxMeters.Items[0].ToString();
                }

                if (comboboxMeters.SelectedItem != null)
                {
                    selectedItem = comboboxMeters.SelectedItem.ToString();
                }

                string meterString = selectedItem;

                if (selectedItem == "(auto)")
                {
                    autoSearch = true;

                    int index = comboboxMeters.Items.IndexOf(selectedItem);

                    if (index > -1 && index + 1 < comboboxMeters.Items.Count && comboboxMeters.Items[index + 1] != null)
                    {
                        meterString = comboboxMeters.Items[index + 1].ToString();
                    }
                }
                else
                {
                    autoSearch = false;
                    EndPreviousSearching();
                }

                #region Start zbierania danych
                SetAbortButtonOn();

                // SetAbortButtonOn has just set abortButton, so this branch runs.
                if (abortButton)
                {
                    CreateMeterObject(meterString);

                    SearchForDevice();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.LogError("Problem z utworzeniem miernika:\n" + ex.Message);
            }
        }


        /// <summary>
        /// With no ports, only a message is shown and both lists stay untouched. Otherwise the port
        /// list is rebuilt with the localized Auto entry at index 0, which SearchForDevice relies
        /// on, and meters are loaded only when loadMeters is true.
        /// </summary>
        private void LoadMetersAndPorts(bool loadMeters)
        {
            try
            {
                if (NoSerialPortsConnected())
                {
                    string info = Program.lang.ReadString(this.Name, "noPortsConnected", "!!!noPortsConnected");
                      
                    MessageBox.Show(info);
                }
                else
                {
                    comboBoxCOM.Items.Clear();
                    comboBoxCOM.Items.AddRange(GetSerialPorts());
                    comboBoxCOM.Items.Insert(0, Program.lang.ReadString(this.Name, "Auto", ""));

                    // Selects the entry equal to Program.Settings when it appears after the Auto
                    // entry. Otherwise Auto is selected.
                    if (comboBoxCOM.Items.IndexOf(Program.Settings) > 0)
                    {
                        comboBoxCOM.SelectedIndex = comboBoxCOM.Items.IndexOf(Program.Settings);
                    }
                    else
                    {
                        comboBoxCOM.SelectedIndex = 0;
                    }

                    if(loadMeters)
                    {
                        FillComboboxMeterName();
                        SetAbortButtonOff();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// True when SerialPort.GetPortNames reports no ports.
        /// </summary>
        private bool NoSerialPortsConnected()
        {
            string[] port = SerialPort.GetPortNames();

            return port == null || port.Length <= 0;
        }

        private string[] GetSerialPorts()
        {
            string[] port = SerialPort.GetPortNames();

            return port;
        }

        /// <summary>
        /// Shows the bar for the first time and starts meter resolution and searching.
        /// </summary>
        private void ButtonStart_Click(object sender, EventArgs e)
        {
            progressBar1.Visible = true;

            CreateMeterObject();
        }

        private void comboboxMeters_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedMeter = comboboxMeters.Text;

                // Updates the logo on every selection change. Names matching neither brand keep
                // the current logo.
                SetMeterImage(selectedMeter);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Matches on substrings without their first letter, so both capitalised and lowercase
        /// brand names are accepted. A name containing neither, such as "(auto)", changes nothing.
        /// </summary>
        private void SetMeterImage(string MeterName)
        {
            if (MeterName.Contains("etrel"))
            {
                bool ShowGossenLogo = false;

                ShowMeterImage(ShowGossenLogo);
            }
            else if (MeterName.Contains("ecutest"))
            {
                bool ShowGossenLogo = true;

                ShowMeterImage(ShowGossenLogo);
            }
        }

        /// <summary>
        /// Makes exactly one of the two logos visible: Gossen when the flag is true, Metrel when it
        /// is false. Each change is marshalled if required.
        /// </summary>
        private void ShowMeterImage(bool GossenLogoVisible)
        {
            if (this.pictureBoxGossen.InvokeRequired)
            {
                this.pictureBoxGossen.Invoke(new DelegateSetControlState(this.SetControlState), 
                    this.pictureBoxGossen, GossenLogoVisible);
            }
            else
            {
                this.pictureBoxGossen.Visible = GossenLogoVisible;
            }

            //pictureBoxMetrel
            if (this.pictureBoxMetrel.InvokeRequired)
            {
                this.pictureBoxMetrel.Invoke(new DelegateSetControlState(this.SetControlState),
                    this.pictureBoxMetrel, !GossenLogoVisible);
            }
            else
            {
                this.pictureBoxMetrel.Visible = !GossenLogoVisible;
            }

        }

        /// <summary>
        /// Hides both logos, marshalling each change when the caller is off the UI thread.
        /// </summary>
        private void HideAllMeterimages()
        {
            //pictureBoxGossen
            if (this.pictureBoxGossen.InvokeRequired)
            {
                this.pictureBoxGossen.Invoke(new DelegateSetControlState(this.SetControlState), 
                    this.pictureBoxGossen, false);
            }
            else
            {
                this.pictureBoxGossen.Visible = false;
            }

            //pictureBoxMetrel
            if (this.pictureBoxMetrel.InvokeRequired)
            {
                this.pictureBoxMetrel.Invoke(new DelegateSetControlState(this.SetControlState),
                    this.pictureBoxMetrel, false);
            }
            else
            {
                this.pictureBoxMetrel.Visible = false;
            }

        }
        #endregion

        private void gradientPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Delegate
        /// <summary>
        /// Signatures for the Control.Invoke calls above, which move control updates from meter
        /// event threads onto the UI thread.
        /// </summary>
        public delegate void DelegateAddTextInfo(string txt);

        public delegate void DelegateSearchNextMeter();

        public delegate void DelegateEnable(Control sender, bool _enable);

        public delegate void DelegateText(Control sender, string text);

        public delegate void DelegateProgressBarValue();
        #endregion

    }
}
