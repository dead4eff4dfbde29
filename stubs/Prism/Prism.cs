// Stand-in for the outside Prism library (Microsoft.Practices.Prism), which no package registry
// serves: only the view-model base and the commands that SMS.Base calls.
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.ViewModel
{
    public class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Handlers added here are dropped, so nothing is ever told to re-query; Prism's
        /// DelegateCommand keeps them and notifies them on RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter == null ? default(T) : (T)parameter);
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute) : base(parameter => execute())
        {
        }
    }
}
