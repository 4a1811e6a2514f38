/*
 * Builds a tree of the directories under a base directory that hold project files, lets the view
 * mark which of them to include, and exposes the settings of one test action for binding. The
 * constructor scans the disk once through LoadAvailableProjects to build the tree.
 * LoadInputsDirectories then marks the tree nodes that match saved paths, and both methods find
 * nodes through GetExistingPathViewModel. Property setters raise change notifications. The
 * IDataErrorInfo members report empty required values. The view asks for removal through
 * RemoveActionCommand, which raises IsRemoved, and Dispose releases every top-level node.
 */
namespace JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Input;
    using Resources;
    using Common.CommonCore.Log;
    using JaldeMex.CustomerSoftware.Pace.ShellToolkit.ViewModel;

    /// <summary>
    /// Class to model the view model of Action.xml
    /// </summary>
    public class ActionViewModel : ViewModelBase, IDisposable, IDataErrorInfo
    {
        #region Fields
        private readonly string _baseDirectory;
        private readonly ILogger _logger = LoggerManager.Get("ActionViewModel");
        /// <summary>
        /// File extensions that count as projects. The set is used twice: LoadAvailableProjects
        /// filters files by it case-insensitively, and it is checked again to spot the file-name
        /// segment that ends a path.
        /// </summary>
        private readonly HashSet<string> _projectExtensions = new HashSet<string>() { ".smbp", ".xpr", ".twd", ".xar", ".smbe" };
        private string _actionName;
        private string _cpuReference;
        private bool _includeMetadatas;
        private bool _cleanReferences;
        private string _managementLevel;
        private ConnectionModes _connectionModes;
        private string _ipAddress;
        private int _portNumber;
        private int _baudRate;
        private readonly ObservableCollection<InputDirectoryViewModel> _inputDirectoryViewModels;
        private ICommand _removeActionCommand;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ActionViewModel" /> class.
        /// </summary>
        /// <param name="baseDirectory">The base directory from which we want to retrieve all SoMachine projects</param>
        public ActionViewModel(string baseDirectory)
        {
            // The name starts from a localized default, so the ActionName validation passes until
            // the user clears it.
            _actionName = LocalizedResources.DefaultActionLabel;
            _inputDirectoryViewModels = new ObservableCollection<InputDirectoryViewModel>();
            this._baseDirectory = baseDirectory;
            _connectionModes = ConnectionModes.Usb;
            // This must run last, because the scan reads both _baseDirectory and the collection
            // set just above.
            LoadAvailableProjects();
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Event raised when the action has been removed
        /// </summary>
        public event EventHandler IsRemoved;
        #endregion Events

        #region Public Members
        /// <summary>
        /// Gets or sets action name
        /// </summary>
        public string ActionName
        {
            get { return _actionName; }
            set
            {
                _actionName = value;
                OnPropertyChanged("ActionName");
            }
        }

        /// <summary>
        /// Gets or sets CPU reference
        /// </summary>
        public string CpuReference
        {
            get { return _cpuReference; }
            set { _cpuReference = value;
                OnPropertyChanged("CpuReference");
            }
        }

        /// <summary>
        /// Gets or sets IncludeMetadatas
        /// </summary>
        public bool IncludeMetadatas
        {
            get { return _includeMetadatas; }
            set
            { 
                _includeMetadatas = value;
                OnPropertyChanged("IncludeMetadatas");
            }
        }

        /// <summary>
        /// Gets or sets CleanReferences
        /// </summary>
        public bool CleanReferences
        {
            get { return _cleanReferences; }
            set
            {
                _cleanReferences = value;
                OnPropertyChanged("CleanReferences");
            }
        }

        /// <summary>
        /// Gets or sets ManagementLevel
        /// </summary>
        public string ManagementLevel
        {
            get { return _managementLevel; }
            set { _managementLevel = value;
                OnPropertyChanged("ManagementLevel");
            }
        }

        /// <summary>
        /// Gets or sets Current connection mode
        /// </summary>
        public ConnectionModes CurrentConnectionModes
        {
            // Unlike the other setters, this one raises PropertyChanged only when the value
            // actually changes.
            get { return _connectionModes; }
            set
            {
                if (_connectionModes != value)
                {
                    _connectionModes = value;
                    OnPropertyChanged("CurrentConnectionModes");
                }
            }
        }

        /// <summary>
        /// Gets or sets Ethernet IP address
        /// </summary>
        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value;
                OnPropertyChanged("IpAddress");
            }
        }

        /// <summary>
        /// Gets or sets Serial port number
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        /// <summary>
        /// Gets or sets Serial port baud rate
        /// </summary>
        public int BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value;
                OnPropertyChanged("BaudRate");
            }
        }

        /// <summary>
        /// Gets the hierarchical list of directories in the folder that contains an application, this list is selectable from the GUI
        /// </summary>
        /// <value>The input directory view models.</value>
        public ObservableCollection<InputDirectoryViewModel> InputDirectoryViewModels
        {
            get { return _inputDirectoryViewModels; }
        }

        /// <summary>
        /// Command to be invoked from the view to remove the current action.
        /// </summary>
        public ICommand RemoveActionCommand
        {
            // The command is created on first access and the same instance is returned afterwards;
            // it can always execute.
            get { return _removeActionCommand ?? (_removeActionCommand = new RelayCommand(RemoveActionExecute, RemoveActionCanExecute)); }
        }

        /// <summary>
        /// Loads all inputs directories.
        /// </summary>
        /// <param name="inputsDirectories">The inputs directories.</param>
        public void LoadInputsDirectories(IList<AutomaticTests.InputDirectory> inputsDirectories)
        {
            // Each saved path is reduced to segments relative to the base directory, then walked
            // one depth at a time. The root segment is matched against the top-level nodes and
            // each later segment against the children of the last matched node. Every matched node
            // is marked included and takes the saved KoFlag. For example, with base "C:\Base" and
            // saved path "C:\Base\A\B", node A at depth 0 and its child B at depth 1 are both
            // marked.
            foreach (AutomaticTests.InputDirectory currentInputDirectory in inputsDirectories)
            {
                // Replace removes every occurrence of the base directory text; splitting "\A\B"
                // then yields an empty first segment, which the Where filter below drops.
                string pathWithoutBaseDirectory = currentInputDirectory.Path.Replace(_baseDirectory, string.Empty);
                string[] directories = pathWithoutBaseDirectory.Split(Path.DirectorySeparatorChar);

                InputDirectoryViewModel rootDirectory = null;
                InputDirectoryViewModel currentDirectory = null;
                int depth = 0;
                foreach (string directory in directories.Where(directory => !String.IsNullOrEmpty(directory)))
                {
                    if (rootDirectory == null)
                    {
                        rootDirectory = GetExistingPathViewModel(directory, depth, _inputDirectoryViewModels);
                        if (rootDirectory != null)
                        {
                            rootDirectory.SetIsIncluded(true);
                            rootDirectory.SetKoFlag(currentInputDirectory.KoFlag);
                        }

                        currentDirectory = rootDirectory;
                    }
                    else
                    {
                        // If no child matches, currentDirectory stays on the parent while depth
                        // still advances, so the next segment is looked up among that same
                        // parent's children at a deeper depth.
                        InputDirectoryViewModel subDirectory = GetExistingPathViewModel(directory, depth, currentDirectory.SubDirectories);
                        if (subDirectory != null)
                        {
                            subDirectory.SetIsIncluded(true);
                            subDirectory.SetKoFlag(currentInputDirectory.KoFlag);
                            currentDirectory = subDirectory;
                        }
                    }

                    depth++;
                }
            }
        }
        #endregion Public Members

        #region Command execute and can execute
        /// <summary>
        /// Remove action Execute
        /// </summary>
        private void RemoveActionExecute()
        {
            // Raising the event is the only effect of removal here; the action's own state is left
            // unchanged.
            if(IsRemoved != null) {
                IsRemoved(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Remove action CanExecute
        /// </summary>
        /// <returns>
        /// Returns true if can be executed and false if not
        /// </returns>
        private bool RemoveActionCanExecute()
        {
            return true;
        }
        #endregion Command execute and can execute

        #region Private Methods
        /// <summary>
        /// Loads all projects from the base directory.
        /// </summary>
        private void LoadAvailableProjects()
        {
            // A missing base directory is only logged, which leaves the tree empty and the
            // InputDirectoryViewModels validation failing.
            if (Directory.Exists(_baseDirectory))
            {
                // Every file in the whole subtree is enumerated, and only those whose extension is
                // in _projectExtensions (ignoring case) are kept.
                IEnumerable<string> projects = Directory.GetFiles(_baseDirectory, "*.*", SearchOption.AllDirectories)
                    .Where(f => _projectExtensions.Contains(new FileInfo(f).Extension, StringComparer.OrdinalIgnoreCase));

                foreach (string project in projects.ToList())
                {
                    // Example: base "C:\Base" and file "C:\Base\A\B\p.smbp" give the segments A, B
                    // and p.smbp once empty ones are skipped. A becomes the root at depth 0, B is
                    // added as its child at depth 1, and p.smbp at depth 2 ends the path.
                    string projectPathWithoutBaseDirectory = project.Replace(_baseDirectory, string.Empty);
                    string[] projectPathSubDirectories = projectPathWithoutBaseDirectory.Split(Path.DirectorySeparatorChar);

                    InputDirectoryViewModel rootDirectory = null;
                    InputDirectoryViewModel currentDirectory = null;
                    int depth = 0;
                    foreach (string directory in projectPathSubDirectories.Where(directory => !String.IsNullOrEmpty(directory)))
                    {
                        if (rootDirectory == null)
                        {
                            // An existing top-level node is reused, so projects that share a first
                            // directory extend one tree instead of creating duplicate roots.
                            rootDirectory = GetExistingPathViewModel(directory, depth, _inputDirectoryViewModels)
                                ?? new InputDirectoryViewModel { Name = directory, Depth = depth };

                            currentDirectory = rootDirectory;
                        }
                        else if (_projectExtensions.Any(extension => directory.EndsWith(extension, StringComparison.OrdinalIgnoreCase)))
                        {
                            // This is a project file
                            if (!_inputDirectoryViewModels.Contains(rootDirectory))
                            {
                                // The root is added only when a project file is reached, so
                                // directories that hold no project never appear at the top level.
                                // Resetting to null lets the next path start a new walk.
                                _inputDirectoryViewModels.Add(rootDirectory);
                            }

                            rootDirectory = null;
                            currentDirectory = null;
                        }
                        else
                        {
                            // Reusing a matching child, or adding a new one only once, merges
                            // paths with shared prefixes. For example, A\B\x.xpr and A\C\y.xpr
                            // give A the two children B and C.
                            InputDirectoryViewModel existingDirectory = GetExistingPathViewModel(directory, depth, currentDirectory.SubDirectories)
                                ?? new InputDirectoryViewModel { Name = directory, Depth = depth };

                            if (!currentDirectory.SubDirectories.Contains(existingDirectory))
                            {
                                currentDirectory.SubDirectories.Add(existingDirectory);
                            }

                            currentDirectory = existingDirectory;
                        }

                        depth++;
                    }
                }
            }
            else
            {
                _logger.LogError("Unable to find " + _baseDirectory);
            }
        }

        /// <summary>
        /// Gets the existing path view model.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="depth">The depth.</param>
        /// <param name="projectPathViewModels">The project path view models.</param>
        /// <returns>The corresponding viewmode</returns>
        private InputDirectoryViewModel GetExistingPathViewModel(string directory, int depth, IEnumerable<InputDirectoryViewModel> projectPathViewModels)
        {
            // A node matches only when both its Depth and its Name are equal, and names are
            // compared with ordinal, case-sensitive string equality. The first match is returned,
            // and null is returned when nothing matches, which both loaders handle.
            foreach (InputDirectoryViewModel projectPathViewModel in projectPathViewModels)
            {
                if (projectPathViewModel.Depth == depth)
                {
                    if (projectPathViewModel.Name == directory)
                    {
                        return projectPathViewModel;
                    }
                }
                else
                {
                    // The depth is not the good one, keep searching in sub directories
                    GetExistingPathViewModel(directory, depth, projectPathViewModel.SubDirectories);
                }
            }

            return null;
        }
        #endregion Private Methods

        /// <inheritdoc/>
        public void Dispose()
        {
            // Each top-level node is disposed before the collection is cleared, so the tree cannot
            // be reused after Dispose.
            foreach (InputDirectoryViewModel inputDirectoryViewModel in _inputDirectoryViewModels)
            {
                inputDirectoryViewModel.Dispose();
            }

            _inputDirectoryViewModels.Clear();
        }

        #region Validation
        /// <summary>
        /// Gets the error for a column name
        /// </summary>
        /// <param name="columnName">The name of the column, the column for which we want the error.</param>
        /// <returns>The error</returns>
        public string this[string columnName]
        {
            get
            {
                // Names not listed here, such as IpAddress or PortNumber, are never validated, and
                // null means the value is valid.
                switch (columnName)
                {
                    case "ActionName":
                        if (String.IsNullOrEmpty(ActionName))
                        {
                            return "Action name is empty";
                        }

                        break;

                    case "CpuReference":
                        if (String.IsNullOrEmpty(CpuReference))
                        {
                            return "Cpu is empty";
                        }

                        break;

                    case "ManagementLevel":
                        if (String.IsNullOrEmpty(ManagementLevel))
                        {
                            return "ManagementLevel is empty";
                        }

                        break;

                    case "InputDirectoryViewModels":
                        // All returns true for an empty collection, so an action whose base
                        // directory held no projects always reports this error.
                        if (InputDirectoryViewModels.All(i => !i.IsIncluded))
                        {
                            return "No input directory";
                        }

                        break;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the error concatenating all text
        /// </summary>
        public string Error
        {
            get
            {
                // String concatenation treats null as empty, so Error is "" when everything is
                // valid. If the action name is empty and no directory is included, it reads
                // "Action name is emptyNo input directory", with no separator between the
                // messages.
                return this["ActionName"] + this["CpuReference"] + this["ManagementLevel"] + this["InputDirectoryViewModels"];
            }
        }
        #endregion Validation
    }
}
