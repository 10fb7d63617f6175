using System;
using System.Threading.Tasks;

namespace BriteLix.ViewModel
{
    /// <summary>
    /// Runs a piece of work and shows how far it has come; the work reports through this object.
    /// </summary>
    public class ProgressWindowViewModel : Livet.ViewModel, IProgress<int>
    {
        public delegate void DoWorkHandler(IProgress<int> progress);

        private readonly DoWorkHandler handler;

        public ProgressWindowViewModel(string title, DoWorkHandler handler, int minimum, int maximum)
        {
            Title = title;
            this.handler = handler;
            Minimum = minimum;
            Maximum = maximum;
            current = minimum;
        }

        public string Title { get; }
        public int Minimum { get; }
        public int Maximum { get; }

        private int current;
        public int Value { get => current; private set => RaisePropertyChangedIfSet(ref current, value); }

        public void Report(int value)
        {
            Value = value;
        }

        /// <summary>
        /// Runs the work off the UI thread; the task ends when the work has ended.
        /// </summary>
        public Task RunAsync()
        {
            return Task.Run(() => handler(this));
        }
    }
}
