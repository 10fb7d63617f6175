// Stand-in for Livet, which the package registry here does not serve: a view model base with a
// messenger, and a trigger that runs message actions hung on an element in XAML. ViewModel and
// the messaging classes hold no WPF type, so view models load without WPF.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Markup;
using Livet.Messaging;

namespace Livet
{
    /// <summary>
    /// Unlike Livet's ViewModel, which implements IDisposable, this stub has no Dispose.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public InteractionMessenger Messenger { get; } = new InteractionMessenger();

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChangedIfSet<T>(ref T source, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(source, value)) { return; }
            source = value;
            RaisePropertyChanged(propertyName);
        }
    }
}

namespace Livet.Messaging
{
    public class InteractionMessage
    {
        public InteractionMessage(string messageKey)
        {
            MessageKey = messageKey;
        }

        public string MessageKey { get; }
    }

    public class InteractionMessenger
    {
        public event EventHandler<InteractionMessage> Raised;

        public void Raise(InteractionMessage message)
        {
            Raised?.Invoke(this, message);
        }
    }
}

namespace Livet.Behaviors.Messaging
{
    public interface IInteractionMessageAction
    {
        void Invoke(DependencyObject element, InteractionMessage message);
    }

    public abstract class InteractionMessageAction<T> : IInteractionMessageAction where T : DependencyObject
    {
        public T AssociatedObject { get; private set; }

        protected abstract void InvokeAction(InteractionMessage message);

        void IInteractionMessageAction.Invoke(DependencyObject element, InteractionMessage message)
        {
            AssociatedObject = (T)element;
            InvokeAction(message);
        }
    }

    /// <summary>
    /// Hung on an element through the attached property Trigger; runs its actions when the
    /// Messenger of the element's DataContext raises a message with MessageKey.
    /// </summary>
    [ContentProperty(nameof(Actions))]
    public class InteractionMessageTrigger
    {
        public static readonly DependencyProperty TriggerProperty = DependencyProperty.RegisterAttached(
            "Trigger", typeof(InteractionMessageTrigger), typeof(InteractionMessageTrigger), new PropertyMetadata(OnTriggerChanged));

        public static InteractionMessageTrigger GetTrigger(DependencyObject element) => (InteractionMessageTrigger)element.GetValue(TriggerProperty);

        public static void SetTrigger(DependencyObject element, InteractionMessageTrigger value) => element.SetValue(TriggerProperty, value);

        public string MessageKey { get; set; }

        public List<IInteractionMessageAction> Actions { get; } = new List<IInteractionMessageAction>();

        private FrameworkElement element;

        /// <summary>
        /// Livet's InteractionMessageTrigger listens to the messenger bound to its Messenger
        /// property; this stub has no such property and instead follows the element's DataContext,
        /// hooking the Messenger of each ViewModel set there.
        /// </summary>
        private static void OnTriggerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var trigger = (InteractionMessageTrigger)e.NewValue;
            trigger.element = (FrameworkElement)d;
            trigger.element.DataContextChanged += (sender, args) => trigger.Listen(args.OldValue, args.NewValue);
            trigger.Listen(null, trigger.element.DataContext);
        }

        private void Listen(object oldDataContext, object newDataContext)
        {
            if (oldDataContext is ViewModel oldViewModel) { oldViewModel.Messenger.Raised -= OnRaised; }
            if (newDataContext is ViewModel newViewModel) { newViewModel.Messenger.Raised += OnRaised; }
        }

        private void OnRaised(object sender, InteractionMessage message)
        {
            if (message.MessageKey != MessageKey) { return; }
            foreach (var action in Actions)
            {
                action.Invoke(element, message);
            }
        }
    }
}
