/*
 * Models one node of a directory tree that can be ticked for inclusion and marked with KoFlag.
 * Setting IsIncluded or KoFlag through the properties pushes the value down to every descendant. A
 * child that becomes included marks its parent included in turn, so a ticked leaf keeps its
 * ancestors ticked. ToPath walks the included part of the tree and returns one InputDirectory per
 * included leaf, with a path joined from the names along the way.
 */
namespace JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using AutomaticTests;
    using CustomerSoftware.Pace.ShellToolkit.ViewModel;

    public class InputDirectoryViewModel : ViewModelBase, IDisposable
    {
        private string _name;
        private bool _koFlag;
        /// <summary>
        /// The constructor hooks this collection's CollectionChanged event, so each added child is
        /// watched for IsIncluded changes and each removed child is released.
        /// </summary>
        private readonly ObservableCollection<InputDirectoryViewModel> _subDirectories;
        private bool _isIncluded;
        
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public bool KoFlag
        {
            get { return _koFlag; }
            set
            {
                if (_koFlag != value)
                {
                    _koFlag = value;

                    // Cascades recursively: each child's setter repeats this for its own children,
                    // stopping at any node that already holds the value.
                    foreach (var subDirectory in SubDirectories)
                    {
                        subDirectory.KoFlag = _koFlag;
                    }

                    OnPropertyChanged("KoFlag");
                }
            }
        }

        public ObservableCollection<InputDirectoryViewModel> SubDirectories
        {
            get { return _subDirectories; }
        }

        public bool IsIncluded
        {
            get { return _isIncluded; }
            set
            {
                if (_isIncluded != value)
                {
                    _isIncluded = value;

                    foreach (var inputDirectoryViewModel in SubDirectories )
                    {
                        inputDirectoryViewModel.IsIncluded = _isIncluded;
                    }

                    OnPropertyChanged("IsIncluded");
                }
            }
        }

        public int Depth { get; set; }

        public InputDirectoryViewModel()
        {
            _subDirectories = new ObservableCollection<InputDirectoryViewModel>();
            _subDirectories.CollectionChanged += OnProjectPathCollectionChanged;
        }

        /// <summary>
        /// Sets the value on this node alone, without touching children, and raises the
        /// notification even when the value is unchanged.
        /// </summary>
        public void SetIsIncluded(bool isIncluded)
        {
            _isIncluded = isIncluded;
            OnPropertyChanged("IsIncluded");
        }

        /// <summary>
        /// Same as SetIsIncluded but for KoFlag: no cascade to children and an unconditional
        /// notification.
        /// </summary>
        public void SetKoFlag(bool koFlag)
        {
            _koFlag = koFlag;
            OnPropertyChanged("KoFlag");
        }

        /// <summary>
        /// Returns an empty list when this node is excluded, and also when it has children but none
        /// of them is included. Example: included "A" with an included leaf "B" and an excluded "C"
        /// gives one entry, Path "A\B" with B's KoFlag; a leaf entry takes its KoFlag from the
        /// leaf, not from its ancestors.
        /// </summary>
        public IEnumerable<InputDirectory> ToPath(InputDirectory currentPath = null)
        {
            var fullPathInputDirectories = new List<InputDirectory>();

            if (IsIncluded)
            {
                // A fresh InputDirectory is built at each level, so the object passed in by the
                // parent is only read for its Path and is never changed.
                currentPath = currentPath == null
                                ? new InputDirectory {KoFlag = _koFlag, Path = Name}
                                : new InputDirectory {KoFlag = _koFlag, Path = System.IO.Path.Combine(currentPath.Path, Name)};

                if (SubDirectories.Any())
                {
                    foreach (var inputDirectoryViewModel in SubDirectories)
                    {
                        fullPathInputDirectories.AddRange(inputDirectoryViewModel.ToPath(currentPath));
                    }
                }
                else
                {
                    fullPathInputDirectories.Add(currentPath);
                }
            }

            return fullPathInputDirectories;
        }

        private void OnProjectPathCollectionChanged(Object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.NewItems != null)
            {
                foreach (InputDirectoryViewModel projectPathViewModel in args.NewItems)
                {
                    projectPathViewModel.PropertyChanged += OnChildrenPathPropertyChanged;
                }
            }

            if (args.OldItems != null)
            {
                foreach (InputDirectoryViewModel projectPathViewModel in args.OldItems)
                {
                    projectPathViewModel.PropertyChanged -= OnChildrenPathPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Only a change to included is passed upward; a child becoming excluded leaves this node
        /// as it is. The field is written directly instead of through the setter, so the value is
        /// not pushed back down to the other children. The raised notification lets this node's own
        /// parent repeat the step.
        /// </summary>
        private void OnChildrenPathPropertyChanged(Object sender, PropertyChangedEventArgs args)
        {
            var projectPathViewModel = sender as InputDirectoryViewModel;

            if (args.PropertyName == "IsIncluded" && projectPathViewModel != null)
            {
                if (projectPathViewModel.IsIncluded)
                {
                    _isIncluded = projectPathViewModel.IsIncluded;
                    OnPropertyChanged("IsIncluded");
                }
            }
        }

        /// <summary>
        /// Detaches only the handlers this node attached; the children themselves are not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            foreach (var inputDirectoryViewModel in SubDirectories)
            {
                inputDirectoryViewModel.PropertyChanged -= OnChildrenPathPropertyChanged;
            }
            SubDirectories.CollectionChanged -= OnProjectPathCollectionChanged;
        }
    }
}
