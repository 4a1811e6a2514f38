/*
 * Drives the test-campaign editor. It reads defaults from Resources\settings.xml next to the
 * executable, keeps a list of ActionViewModel entries, and maps that list to a TestParameters
 * object written with XmlSerializer. Opening a campaign deserializes such a file and rebuilds the
 * list, and saving does the reverse mapping. Running tests saves the campaign to
 * TestsAutosConf.xml in the base directory and starts the configured executable on it, waiting for
 * it to finish. Favorite IP addresses are kept in the bound collection and, when the settings file
 * exists, in its FavoriteIps node.
 */
namespace JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Xml;
    using System.Xml.Serialization;
    using Common.CommonCore.Log;
    using Common.CommonCore.Xml;
    using CustomerSoftware.Pace.ShellToolkit.ViewModel;
    using AutomaticTests;

    public class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Relative to the executable's folder; the constructor combines it with that folder.
        /// </summary>
        private const string SettingsPath = @"Resources\settings.xml";
        private const string XmlFilter = "Xml Files (.xml)|*.xml";

        private ICommand _startNewCampaignCommand;
        private ICommand _openCampaignCommand;
        private ICommand _saveCampaignCommand;
        private ICommand _addNewActionCommand;
        private ICommand _runTestsCommand;
        private ICommand _addIpToFavoritesCommand;
        private ICommand _deleteIpFromFavoritesCommand;

        /// <summary>
        /// These four values come from the settings file, and any node missing there leaves its
        /// field null. The output directory and culture are replaced when a campaign is opened and
        /// are copied into every saved campaign.
        /// </summary>
        private string _automaticTestsExe;
        private string _baseDirectory;
        private string _outputDirectory;
        private string _culture;
        /// <summary>
        /// Stays null when the executable folder cannot be found. File.Exists then returns false,
        /// so favorite IP changes are kept in memory only.
        /// </summary>
        private string _settingsXmlPath;

        private readonly ObservableCollection<string> _references;
        private readonly ObservableCollection<string> _functionalLevels;
        private readonly ObservableCollection<string> _favoriteIps;
        private readonly ObservableCollection<ActionViewModel> _actionViewModels;
        private readonly ILogger _logger = LoggerManager.Get("MainWindowViewModel");

        /// <summary>
        /// Each command is created on its first read, and the same instance is returned after that.
        /// </summary>
        public ICommand StartNewCampaignCommand
        {
            get { return _startNewCampaignCommand ?? (_startNewCampaignCommand = new RelayCommand(StartNewCampaignExecute)); }
        }

        public ICommand OpenCampaignCommand
        {
            get { return _openCampaignCommand ?? (_openCampaignCommand = new RelayCommand(OpenCampaignExecute)); }
        }

        public ICommand SaveCampaignCommand
        {
            get { return _saveCampaignCommand ?? (_saveCampaignCommand = new RelayCommand(SaveCampaignExecute)); }
        }

        public ICommand AddNewActionCommand
        {
            get { return _addNewActionCommand ?? (_addNewActionCommand = new RelayCommand(AddNewActionExecute, AddNewActionCanExecute)); }
        }

        public ICommand RunTestsCommand
        {
            get { return _runTestsCommand ?? (_runTestsCommand = new RelayCommand(RunTestsExecute, RunTestsCanExecute)); }
        }

        public ICommand AddIpToFavoritesCommand
        {
            get { return _addIpToFavoritesCommand ?? (_addIpToFavoritesCommand = new RelayCommand<string>(AddIpToFavoritesCommandExecute, AddIpToFavoritesCanExecute)); }
        }

        public ICommand DeleteIpFromFavoritesCommand
        {
            get { return _deleteIpFromFavoritesCommand ?? (_deleteIpFromFavoritesCommand = new RelayCommand<string>(DeleteIpFromFavoritesCommandExecute, DeleteIpFromFavoritesCanExecute)); }
        }

        public ObservableCollection<ActionViewModel> ActionViewModels
        {
            get { return _actionViewModels; }
        }

        public ObservableCollection<string> FunctionalLevels
        {
            get { return _functionalLevels; }
        }

        public ObservableCollection<string> References
        {
            get { return _references; }
        }

        public ObservableCollection<string> FavoriteIps
        {
            get { return _favoriteIps; }
        }

        public MainWindowViewModel()
        {
            _actionViewModels = new ObservableCollection<ActionViewModel>();
            _functionalLevels = new ObservableCollection<string>();
            _references = new ObservableCollection<string>();
            _favoriteIps = new ObservableCollection<string>();

            // Settings are loaded before the first action is created, because each ActionViewModel
            // receives the base directory when it is constructed.
            string currentDirectoryName = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            if (!string.IsNullOrEmpty(currentDirectoryName))
            {
                _settingsXmlPath = Path.Combine(currentDirectoryName, SettingsPath);
                LoadSettingsFile(_settingsXmlPath);
            }
            else
            {
                _logger.LogError("Unable to get executable path");
            }

            // Starts with one empty action, so the list is not empty on startup.
            StartNewCampaignExecute();
        }

        /// <summary>
        /// Detaches and disposes every current action before clearing the list, then adds one new
        /// action, so a new campaign always starts with exactly one entry.
        /// </summary>
        private void StartNewCampaignExecute()
        {
            foreach (var actionViewModel in _actionViewModels)
            {
                actionViewModel.IsRemoved -= OnActionRemoved;
                actionViewModel.Dispose();
            }

            _actionViewModels.Clear();

            AddNewActionExecute();
        }

        private void OpenCampaignExecute()
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = XmlFilter
            };

            // Nothing happens when the dialog is cancelled or the chosen file no longer exists.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var filePath = openFileDialog.FileName;

                if (File.Exists(filePath))
                {
                    TestParameters testParameters = null;

                    try
                    {
                        var testParametersXmlSerializer = new XmlSerializer(typeof(TestParameters));
                        using (var textReader = new StreamReader(filePath))
                        {
                            testParameters = (TestParameters)testParametersXmlSerializer.Deserialize(textReader);
                        }
                    }
                    catch (Exception exception)
                    {
                        // A file that fails to deserialize is logged and reported, and
                        // testParameters stays null, so the campaign currently shown is left
                        // unchanged.
                        _logger.LogError("Unable to open project. {0}", exception.ToString());
                        System.Windows.Forms.MessageBox.Show("Unable to open project:" + filePath);
                    }

                    if (testParameters != null)
                    {
                        OpenCampaign(testParameters);
                    }
                }
            }
        }

        private void SaveCampaignExecute()
        {
            // RestoreDirectory restores the process's current directory after the dialog closes;
            // the open dialog does not set it.
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog
            {
                Filter = XmlFilter,
                RestoreDirectory = true,
            };
            
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SaveCampaign(saveFileDialog.FileName);
            }
        }

        private void AddNewActionExecute()
        {
            // The base directory is null here when the settings file did not provide one.
            var actionViewModel = new ActionViewModel(_baseDirectory);
            // When the action raises IsRemoved, OnActionRemoved takes it out of the list.
            actionViewModel.IsRemoved += OnActionRemoved;
            ActionViewModels.Add(actionViewModel);
        }

        private void OnActionRemoved(object sender, EventArgs eventArgs)
        {
            var actionViewModel = sender as ActionViewModel;

            if (actionViewModel != null)
            {
                // The handler is detached before removal, so this view model keeps no subscription
                // to an action it no longer lists.
                actionViewModel.IsRemoved -= OnActionRemoved;
                ActionViewModels.Remove(actionViewModel);
            }
        }

        private bool AddNewActionCanExecute()
        {
            return true;
        }

        private void RunTestsExecute()
        {
            // The campaign is saved first so the external program reads exactly what is on screen.
            // The path is wrapped in quotes so that a base directory with spaces reaches the
            // program as one argument. Example: base C:\Tests gives C:\Tests\TestsAutosConf.xml.
            string filePath = Path.Combine(_baseDirectory, "TestsAutosConf.xml");
            SaveCampaign(filePath);

            Process processTestsAutos = Process.Start(_automaticTestsExe, "\"" + filePath + "\"");
            // WaitForExit blocks this call until the external process ends, so the message below
            // appears only after the run has finished.
            processTestsAutos.WaitForExit();
            processTestsAutos.Dispose();

            System.Windows.Forms.MessageBox.Show("Automatic tests have been executed.");
        }

        private bool RunTestsCanExecute()
        {
            // True only when there is at least one action and every action reports a null or empty
            // Error. For example, two actions where one has Error "Missing path" disable the
            // command.
            if (ActionViewModels.Count > 0)
            {
                return ActionViewModels.All(x => string.IsNullOrEmpty(x.Error));
            }

            return false;
        }

        private bool AddIpToFavoritesCanExecute(string ip)
        {
            return ip != null && !ip.Equals("0.0.0.0") && !_favoriteIps.Contains(ip);
        }

        private void AddIpToFavoritesCommandExecute(string ip)
        {
            if ((ip != null) && !_favoriteIps.Contains(ip))
            {
                // The in-memory list is updated first. If there is no settings file, or it has no
                // FavoriteIps node, the IP appears in the list but is not saved to disk.
                _favoriteIps.Add(ip);
                if (!File.Exists(_settingsXmlPath))
                {
                    return;
                }

                // The settings file is reloaded from disk, and the new Ip element is appended as
                // the last child of FavoriteIps to match the order of the in-memory list. The
                // whole document is then written back.
                var xmlDocumentForSettings = new XmlDocumentSecure();
                xmlDocumentForSettings.Load(_settingsXmlPath);
                var readFavIpsNodes = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/FavoriteIps");
                if (readFavIpsNodes != null)
                {
                    var newIpNode = xmlDocumentForSettings.CreateElement("Ip");
                    newIpNode.InnerText = ip;
                    readFavIpsNodes.AppendChild(newIpNode);
                    xmlDocumentForSettings.Save(_settingsXmlPath);
                }
            }
        }
        
        private bool DeleteIpFromFavoritesCanExecute(string ip)
        {
            // Only an IP present in the list can be deleted. Null gives false, because neither
            // loading nor adding ever puts null into the list.
            return _favoriteIps.Contains(ip);
        }

        private void DeleteIpFromFavoritesCommandExecute(string ip)
        {
            if (ip != null && _favoriteIps.Contains(ip))
            {
                // Collection Remove takes out only the first matching entry.
                _favoriteIps.Remove(ip);
                if (!File.Exists(_settingsXmlPath))
                {
                    return;
                }

                var xmlDocumentForSettings = new XmlDocumentSecure();
                xmlDocumentForSettings.Load(_settingsXmlPath);
                var readFavIpsNodes = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/FavoriteIps");
                if (readFavIpsNodes != null)
                {
                    // The child list is copied with ToList so that nodes can be removed while
                    // iterating. Every Ip node whose text equals the IP is removed, and the file
                    // is saved after each removal.
                    foreach (XmlNode ipNode in readFavIpsNodes.ChildNodes.Cast<XmlNode>().ToList())
                    {
                        if (!string.IsNullOrEmpty(ipNode.InnerText) && ipNode.InnerText.Equals(ip))
                        {
                            readFavIpsNodes.RemoveChild(ipNode);
                            xmlDocumentForSettings.Save(_settingsXmlPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the fields and appends to the three lists, which are not cleared first. A missing
        /// file is only logged, and everything keeps its defaults.
        /// </summary>
        private void LoadSettingsFile(string path)
        {
            if (File.Exists(path))
            {
                var xmlDocumentForSettings = new XmlDocumentSecure();
                xmlDocumentForSettings.Load(path);

                var automaticTestsExeNode = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/AutomaticTestsExe");
                if (automaticTestsExeNode != null)
                {
                    _automaticTestsExe = automaticTestsExeNode.InnerText;
                }

                var baseDirectoryNode = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/BaseDirectory");
                if (baseDirectoryNode != null)
                {
                    _baseDirectory = baseDirectoryNode.InnerText;
                }

                var outputDirectoryNode = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/OutputDirectory");
                if (outputDirectoryNode != null)
                {
                    _outputDirectory = outputDirectoryNode.InnerText;
                }

                var cultureNode = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/Culture");
                if (cultureNode != null)
                {
                    _culture = cultureNode.InnerText;
                }

                var readFunctionalLevelsNodes = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/FunctionalLevels");
                if (readFunctionalLevelsNodes != null)
                {
                    // Each child node with non-empty text is added trimmed. Element names are not
                    // checked, so any child of the node counts.
                    foreach (XmlNode functionalLevelNode in readFunctionalLevelsNodes.ChildNodes)
                    {
                        if (!string.IsNullOrEmpty(functionalLevelNode.InnerText))
                        {
                            _functionalLevels.Add(functionalLevelNode.InnerText.Trim());
                        }
                    }
                }

                var readReferencesNodes = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/References");
                if (readReferencesNodes != null)
                {
                    foreach (XmlNode referenceNode in readReferencesNodes.ChildNodes)
                    {
                        if (!string.IsNullOrEmpty(referenceNode.InnerText))
                        {
                            _references.Add(referenceNode.InnerText.Trim());
                        }
                    }
                }

                var readFavIpsNodes = xmlDocumentForSettings.SelectSingleNode(@"/TestGuiParameter/FavoriteIps");
                if (readFavIpsNodes != null)
                {
                    foreach (XmlNode favIpNode in readFavIpsNodes.ChildNodes)
                    {
                        if (!string.IsNullOrEmpty(favIpNode.InnerText))
                        {
                            _favoriteIps.Add(favIpNode.InnerText.Trim());
                        }
                    }
                }
            }
            else
            {
                _logger.LogError("Unable to load " + path);
            }
        }

        /// <summary>
        /// Replaces the current actions with those in the file but keeps the base directory from
        /// the settings. The output directory and culture from the file overwrite the settings
        /// values, so they are carried into later saves.
        /// </summary>
        private void OpenCampaign(TestParameters testParameters)
        {
            foreach (var actionViewModel in _actionViewModels)
            {
                actionViewModel.Dispose();
            }
            _actionViewModels.Clear();
            _outputDirectory = testParameters.OutputDirectory;
            _culture = testParameters.Culture;

            foreach (var action in testParameters.Actions)
            {
                var actionViewModel = new ActionViewModel(_baseDirectory)
                {
                    ActionName = action.NameOfTheAction,
                    CpuReference = action.CpuReference,
                    ManagementLevel = action.ManagementLevel
                };
                actionViewModel.LoadInputsDirectories(action.InputsDirectories);
                actionViewModel.IsRemoved += OnActionRemoved;

                // Only TestGeneratedBinaries actions carry IncludeMetadatas, CleanReferences and
                // connection settings; actions of other types keep the view model's values for
                // those.
                var testGeneratedBinaries = action as TestGeneratedBinaries;
                if (testGeneratedBinaries != null)
                {
                    actionViewModel.IncludeMetadatas = testGeneratedBinaries.IncludeMetadatas;
                    actionViewModel.CleanReferences = testGeneratedBinaries.CleanReferences;

                    // The connection mode is chosen by the runtime type of the configuration. A
                    // null value or any other type leaves the mode unchanged.
                    if (testGeneratedBinaries.ConnectionConfiguration is EthernetConnectionConfiguration)
                    {
                        actionViewModel.CurrentConnectionModes = ConnectionModes.Ethernet;
                        actionViewModel.IpAddress = (testGeneratedBinaries.ConnectionConfiguration as EthernetConnectionConfiguration).IpAddress;
                    }
                    else if (testGeneratedBinaries.ConnectionConfiguration is UsbConnectionConfiguration)
                    {
                        actionViewModel.CurrentConnectionModes = ConnectionModes.Usb;
                    }
                    else if (testGeneratedBinaries.ConnectionConfiguration is ComConnectionConfiguration)
                    {
                        actionViewModel.CurrentConnectionModes = ConnectionModes.ComSerie;
                        // The port is stored as text. Convert.ToInt32 turns "3" into 3 and throws
                        // FormatException on non-numeric text, which is not caught here.
                        actionViewModel.PortNumber = Convert.ToInt32((testGeneratedBinaries.ConnectionConfiguration as ComConnectionConfiguration).PortNumber);
                    }
                }

                _actionViewModels.Add(actionViewModel);
            }
        }

        private void SaveCampaign(string path)
        {
            // Every action is written as TestGeneratedBinaries, with both the download/upload and
            // code-conversion tests switched on. AutomaticResponse is set to true, whatever an
            // opened file contained.
            var testParameters = new TestParameters
            {
                AutomaticResponse = true,
                OutputDirectory = _outputDirectory,
                Culture = _culture,
            };

            var actionTypeBases = new List<ActionTypeBase>();
            foreach (ActionViewModel actionViewModel in ActionViewModels)
            {
                var testGeneratedBinaries = new TestGeneratedBinaries
                {
                    NameOfTheAction = actionViewModel.ActionName,
                    CpuReference = actionViewModel.CpuReference,
                    DownloadUploadTest = new TestGeneratedBinariesDownloadUploadTest { used = true},
                    CodeConversionTest = new TestGeneratedBinariesCodeConversionTest { used = true},
                    IncludeMetadatas = actionViewModel.IncludeMetadatas,
                    CleanReferences = actionViewModel.CleanReferences,
                    ManagementLevel = actionViewModel.ManagementLevel
                };

                // ToPath flattens each directory tree into paths relative to the base directory,
                // and each path is then prefixed with it. Example: base C:\Tests and ToPath path
                // A\B give C:\Tests\A\B.
                var allInputDirectories = new List<InputDirectory>();
                foreach (var inputDirectoryViewModel in actionViewModel.InputDirectoryViewModels)
                {
                    allInputDirectories.AddRange(inputDirectoryViewModel.ToPath());
                }
                foreach (var fullPathInputDirs in allInputDirectories)
                {
                    fullPathInputDirs.Path = Path.Combine(_baseDirectory, fullPathInputDirs.Path);
                }

                testGeneratedBinaries.InputsDirectories = allInputDirectories;
                // A mode that matches no case leaves ConnectionConfiguration unset.
                switch (actionViewModel.CurrentConnectionModes)
                {
                    case ConnectionModes.Ethernet:
                        testGeneratedBinaries.ConnectionConfiguration = new EthernetConnectionConfiguration
                        {
                            IpAddress = actionViewModel.IpAddress
                        };
                        break;
                    case ConnectionModes.Usb:
                        testGeneratedBinaries.ConnectionConfiguration = new UsbConnectionConfiguration();
                        break;
                    case ConnectionModes.ComSerie:
                        // The baud rate is always 19200, and the integer port number is written as
                        // its decimal text, the reverse of the conversion in OpenCampaign.
                        testGeneratedBinaries.ConnectionConfiguration = new ComConnectionConfiguration
                        {
                            BaudRate = ComConnectionConfigurationBaudRate.Item19200,
                            PortNumber = actionViewModel.PortNumber.ToString(),
                            
                        };
                        break;
                }

                actionTypeBases.Add(testGeneratedBinaries);
            }
            testParameters.Actions = actionTypeBases;

            var testParametersXmlSerializer = new XmlSerializer(typeof(TestParameters));
            // StreamWriter replaces any existing file at the path.
            using (var textWriter = new StreamWriter(path))
            {
                testParametersXmlSerializer.Serialize(textWriter, testParameters);
            }
        }
    }
}
