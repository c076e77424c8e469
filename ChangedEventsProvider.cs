/*
 * Gives each property of a type tagged with this provider a "<Name>Changed" event that fires from
 * the type's PropertyChanged. Descriptor wraps the default descriptor and appends one ChangedEvent
 * per property. ChangedEvent subscribes a filtering wrapper to PropertyChanged and records it in a
 * shared map so that removal can find it again.
 */
using System.ComponentModel;

namespace _232key_Pro;

/// <summary>
/// Gives a type that raises INotifyPropertyChanged a "&lt;Property&gt;Changed" event for each of its
/// properties. Under Mono a binding follows its data source through such events only, so without
/// them a control would not show a value that the code sets.
/// </summary>
public class ChangedEventsProvider() : TypeDescriptionProvider(TypeDescriptor.GetProvider(typeof(object)))
{
    /// <summary>
    /// Wraps the descriptor of the default object provider, so properties and existing events stay
    /// as they are.
    /// </summary>
    public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object? instance) =>
        new Descriptor(base.GetTypeDescriptor(objectType, instance));

    private class Descriptor(ICustomTypeDescriptor parent) : CustomTypeDescriptor(parent)
    {
        public override EventDescriptorCollection GetEvents() => WithChangedEvents(base.GetEvents());

        public override EventDescriptorCollection GetEvents(Attribute[]? attributes) => WithChangedEvents(base.GetEvents(attributes));

        /// <summary>
        /// Existing events come first, then one event per property; a Name property gives
        /// NameChanged.
        /// </summary>
        private EventDescriptorCollection WithChangedEvents(EventDescriptorCollection events) =>
            new([.. events.Cast<EventDescriptor>(), .. GetProperties().Cast<PropertyDescriptor>().Select(p => new ChangedEvent(p))]);
    }

    private class ChangedEvent(PropertyDescriptor property) : EventDescriptor(property.Name + "Changed", null)
    {
        /// <summary>
        /// Static, so it is shared by every ChangedEvent. RemoveEventHandler only gets the caller's
        /// delegate, and this map finds the wrapper that was actually subscribed.
        /// </summary>
        private static readonly Dictionary<(object, Delegate), PropertyChangedEventHandler> Handlers = [];

        public override Type ComponentType => property.ComponentType;
        public override Type EventType => typeof(EventHandler);
        public override bool IsMulticast => true;

        public override void AddEventHandler(object component, Delegate value)
        {
            PropertyChangedEventHandler handler = (sender, e) =>
            {
                // A null or empty PropertyName means that all properties changed, so every Changed
                // event fires then. "Name" fires NameChanged only.
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == property.Name) ((EventHandler)value)(sender, e);
            };
            Handlers[(component, value)] = handler;
            ((INotifyPropertyChanged)component).PropertyChanged += handler;
        }

        public override void RemoveEventHandler(object component, Delegate value)
        {
            // A pair that was never added is ignored.
            if (Handlers.TryGetValue((component, value), out PropertyChangedEventHandler? handler))
            {
                Handlers.Remove((component, value));
                ((INotifyPropertyChanged)component).PropertyChanged -= handler;
            }
        }
    }
}
