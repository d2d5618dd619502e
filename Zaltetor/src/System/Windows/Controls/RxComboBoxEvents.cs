/*
 * Exposes the events of one WPF ComboBox as Rx IObservable sequences, so they can be filtered,
 * combined and disposed like any other stream. The ComboBox given to the constructor is the only
 * state, and every property reads it lazily. Reading a property builds a cold sequence with
 * Observable.Create, and nothing touches the control until Subscribe. Subscribe attaches a fresh
 * handler that forwards the event args to that one observer, and disposing the subscription
 * detaches exactly that handler. The sender argument is dropped, and no sequence ever signals
 * completion or error, so subscribers end them by disposing or with operators such as Take or
 * TakeUntil.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;

namespace System.Windows.Controls
{
    /// <summary>
    /// Holds nothing but the wrapped control and keeps no record of the subscriptions it creates.
    /// One instance can hand out any number of sequences, and detaching each handler rests with
    /// whoever holds the IDisposable that Subscribe returned.
    /// </summary>
    internal class RxComboBoxEvents
    {
        /// <summary>
        /// Every subscribe lambda reads this at subscription time, and every dispose action reads
        /// it again at disposal. Being readonly guarantees that the += and the matching -= both
        /// land on the same control for the life of the object.
        /// </summary>
        private readonly System.Windows.Controls.ComboBox _data;

        /// <summary>
        /// There is no null check here. _data is first dereferenced when a subscription is made, so
        /// a null argument shows up only then, as a NullReferenceException inside Subscribe rather
        /// than at construction.
        /// </summary>
        public RxComboBoxEvents(System.Windows.Controls.ComboBox data)
        {
            _data = data;
        }

        /// <summary>
        /// WPF raises drop-target events only on elements whose AllowDrop is true. Unless that
        /// holds, this sequence stays silent even with a live subscription.
        /// </summary>
        public System.IObservable<DragEventArgs> DragEnter
        {
            // Nothing is cached. Each read of a getter returns a new IObservable, so two reads
            // each subscribed once put two separate handlers on the control, and every event then
            // reaches both observers, in the order the handlers were added.
            get
            {
                // Observable.Create defers the lambda below until Subscribe and runs it once per
                // subscription. The IDisposable that the lambda returns is what the subscriber
                // later disposes to leave.
                return Observable.Create<DragEventArgs>(obs =>
                {
                    // The handler is kept in a local so that the same delegate instance goes to +=
                    // and later to -=. A second lambda written inline inside the dispose action
                    // would be a different delegate, removal would find no match, and the handler
                    // would stay attached. The sender s is discarded because it is the control the
                    // subscriber already reached through this wrapper.
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    // Attaching happens only now, at Subscribe time. A DragEnter raised before any
                    // subscription existed is not stored or replayed.
                    _data.DragEnter += handler;
                    // Rx runs a Disposable.Create action at most once, so disposing the same
                    // subscription twice removes the handler only once. Disposal also happens when
                    // a downstream operator ends the subscription; Take(1), for example, detaches
                    // right after the first item.
                    return Disposable.Create(() => _data.DragEnter -= handler);
                });
            }
        }

        public System.IObservable<DragEventArgs> DragLeave
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    // Same shape as DragEnter. Counting enters minus leaves is unreliable for
                    // nested targets: a bubbling DragLeave raised by a child inside _data also
                    // reaches this handler, with the child as e.OriginalSource.
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.DragLeave += handler;
                    return Disposable.Create(() => _data.DragLeave -= handler);
                });
            }
        }

        /// <summary>
        /// Fires repeatedly while a drag moves over the element, so a subscriber can see many items
        /// per drag.
        /// </summary>
        public System.IObservable<DragEventArgs> DragOver
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    // OnNext runs synchronously inside the WPF handler. An observer that sets
                    // e.Effects, for example to DragDropEffects.Copy, and sets e.Handled to true
                    // therefore changes what the drag source sees. After ObserveOn or any other
                    // scheduler hop, the handler has already returned before the observer runs, so
                    // such a change no longer affects this drag.
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.DragOver += handler;
                    return Disposable.Create(() => _data.DragOver -= handler);
                });
            }
        }

        /// <summary>
        /// e.Data carries the dropped IDataObject. Reading it inside the synchronous OnNext call
        /// happens while the drop is still in progress, which matters for data that is only
        /// available then.
        /// </summary>
        public System.IObservable<DragEventArgs> Drop
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.Drop += handler;
                    return Disposable.Create(() => _data.Drop -= handler);
                });
            }
        }

        /// <summary>
        /// This is a plain CLR event, not a routed one, so the args have no Handled flag or
        /// OriginalSource.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> FocusableChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    // OldValue and NewValue arrive as boxed bools: a flip from focusable to not
                    // focusable gives OldValue true and NewValue false.
                    // DependencyPropertyChangedEventArgs is a struct, so each OnNext hands the
                    // observer its own copy.
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.FocusableChanged += handler;
                    return Disposable.Create(() => _data.FocusableChanged -= handler);
                });
            }
        }

        /// <summary>
        /// Raised on the drag source, not the drop target, so items appear only while _data is the
        /// source of a DoDragDrop operation. Within the synchronous call an observer can set
        /// e.UseDefaultCursors to false, set its own cursor and mark e.Handled.
        /// </summary>
        public System.IObservable<GiveFeedbackEventArgs> GiveFeedback
        {
            get
            {
                return Observable.Create<GiveFeedbackEventArgs>(obs =>
                {
                    GiveFeedbackEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.GiveFeedback += handler;
                    return Disposable.Create(() => _data.GiveFeedback -= handler);
                });
            }
        }

        /// <summary>
        /// GotFocus is a bubbling routed event. A child inside the ComboBox that gains logical
        /// focus also arrives here, and e.OriginalSource names that child rather than _data.
        /// </summary>
        public System.IObservable<RoutedEventArgs> GotFocus
        {
            get
            {
                return Observable.Create<RoutedEventArgs>(obs =>
                {
                    RoutedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.GotFocus += handler;
                    return Disposable.Create(() => _data.GotFocus -= handler);
                });
            }
        }

        /// <summary>
        /// e.OldFocus and e.NewFocus name the elements on each side of the change. Because the
        /// event bubbles, NewFocus may be an element inside _data rather than _data itself.
        /// </summary>
        public System.IObservable<KeyboardFocusChangedEventArgs> GotKeyboardFocus
        {
            get
            {
                return Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
                {
                    KeyboardFocusChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.GotKeyboardFocus += handler;
                    return Disposable.Create(() => _data.GotKeyboardFocus -= handler);
                });
            }
        }

        /// <summary>
        /// Pairs with LostMouseCapture. Together they bracket the time _data, or a child whose
        /// capture event bubbles here, holds the mouse.
        /// </summary>
        public System.IObservable<MouseEventArgs> GotMouseCapture
        {
            get
            {
                return Observable.Create<MouseEventArgs>(obs =>
                {
                    MouseEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.GotMouseCapture += handler;
                    return Disposable.Create(() => _data.GotMouseCapture -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> GotStylusCapture
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    // Stylus events use their own delegate type, StylusEventHandler, so the local
                    // must be declared with it. A lambda assigned to a different delegate type
                    // would not convert to the event's type.
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.GotStylusCapture += handler;
                    return Disposable.Create(() => _data.GotStylusCapture -= handler);
                });
            }
        }

        public System.IObservable<TouchEventArgs> GotTouchCapture
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    // Touch events are declared as EventHandler<TouchEventArgs>. C# requires the
                    // handler's delegate type to match the event's type exactly for both += and
                    // -=, so this uses the generic EventHandler where the mouse and stylus
                    // properties use their own handler types.
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.GotTouchCapture += handler;
                    return Disposable.Create(() => _data.GotTouchCapture -= handler);
                });
            }
        }

        /// <summary>
        /// Follows the effective IsEnabled value, which WPF also turns false when a parent is
        /// disabled. Disabling a containing panel therefore pushes an item here with NewValue false
        /// even though nothing set IsEnabled on _data.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsEnabledChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsEnabledChanged += handler;
                    return Disposable.Create(() => _data.IsEnabledChanged -= handler);
                });
            }
        }

        /// <summary>
        /// IsHitTestVisible is inherited the same way. Turning it off on an ancestor reports false
        /// here too.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsHitTestVisibleChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsHitTestVisibleChanged += handler;
                    return Disposable.Create(() => _data.IsHitTestVisibleChanged -= handler);
                });
            }
        }

        /// <summary>
        /// True only while _data itself holds keyboard focus. If focus moves from _data to one of
        /// its own children, this flips to false while IsKeyboardFocusWithinChanged stays quiet,
        /// since focus is still within.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusedChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsKeyboardFocusedChanged += handler;
                    return Disposable.Create(() => _data.IsKeyboardFocusedChanged -= handler);
                });
            }
        }

        /// <summary>
        /// True while _data or any descendant holds keyboard focus. Focus moving between two
        /// children of _data produces no item here.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusWithinChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsKeyboardFocusWithinChanged += handler;
                    return Disposable.Create(() => _data.IsKeyboardFocusWithinChanged -= handler);
                });
            }
        }

        /// <summary>
        /// Reports capture held by _data itself. IsMouseCaptureWithinChanged also counts capture
        /// held by descendants, the same split as the keyboard pair above.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsMouseCapturedChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsMouseCapturedChanged += handler;
                    return Disposable.Create(() => _data.IsMouseCapturedChanged -= handler);
                });
            }
        }

        public System.IObservable<DependencyPropertyChangedEventArgs> IsMouseCaptureWithinChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsMouseCaptureWithinChanged += handler;
                    return Disposable.Create(() => _data.IsMouseCaptureWithinChanged -= handler);
                });
            }
        }

        /// <summary>
        /// True only when the pointer is over _data with no child element on top of it at that
        /// point. Moving onto a child inside _data turns it false even though the mouse is still
        /// within the ComboBox's bounds.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsMouseDirectlyOverChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsMouseDirectlyOverChanged += handler;
                    return Disposable.Create(() => _data.IsMouseDirectlyOverChanged -= handler);
                });
            }
        }

        /// <summary>
        /// The stylus properties mirror the mouse ones: Captured concerns _data alone,
        /// CaptureWithin includes descendants, and DirectlyOver excludes children under the
        /// pointer.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsStylusCapturedChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsStylusCapturedChanged += handler;
                    return Disposable.Create(() => _data.IsStylusCapturedChanged -= handler);
                });
            }
        }

        public System.IObservable<DependencyPropertyChangedEventArgs> IsStylusCaptureWithinChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsStylusCaptureWithinChanged += handler;
                    return Disposable.Create(() => _data.IsStylusCaptureWithinChanged -= handler);
                });
            }
        }

        public System.IObservable<DependencyPropertyChangedEventArgs> IsStylusDirectlyOverChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsStylusDirectlyOverChanged += handler;
                    return Disposable.Create(() => _data.IsStylusDirectlyOverChanged -= handler);
                });
            }
        }

        /// <summary>
        /// IsVisible depends on ancestors as well as on _data's own Visibility. Collapsing a parent
        /// raises this with NewValue false although _data's Visibility property is unchanged.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> IsVisibleChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.IsVisibleChanged += handler;
                    return Disposable.Create(() => _data.IsVisibleChanged -= handler);
                });
            }
        }

        /// <summary>
        /// Bubbling event. A handler added with += does not receive events already marked handled
        /// earlier in the route, so a key that something inside _data handled never reaches this
        /// observer; PreviewKeyDown runs before this in the tunneling phase. e.IsRepeat is true for
        /// auto-repeat presses while a key is held.
        /// </summary>
        public System.IObservable<KeyEventArgs> KeyDown
        {
            get
            {
                return Observable.Create<KeyEventArgs>(obs =>
                {
                    KeyEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.KeyDown += handler;
                    return Disposable.Create(() => _data.KeyDown -= handler);
                });
            }
        }

        /// <summary>
        /// e.Key gives the released key. A press and its release arrive on two separate sequences,
        /// so pairing them takes a combination such as matching on e.Key.
        /// </summary>
        public System.IObservable<KeyEventArgs> KeyUp
        {
            get
            {
                return Observable.Create<KeyEventArgs>(obs =>
                {
                    KeyEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.KeyUp += handler;
                    return Disposable.Create(() => _data.KeyUp -= handler);
                });
            }
        }

        /// <summary>
        /// WPF raises LayoutUpdated for layout passes of any element on the dispatcher, not only
        /// for _data, and with a null sender. Since the sender is dropped here anyway, an item says
        /// only that some layout ran. Expect many items; SizeChanged is narrower if only this
        /// control's size matters.
        /// </summary>
        public System.IObservable<EventArgs> LayoutUpdated
        {
            get
            {
                return Observable.Create<EventArgs>(obs =>
                {
                    EventHandler handler = (s, e) => obs.OnNext(e);
                    _data.LayoutUpdated += handler;
                    return Disposable.Create(() => _data.LayoutUpdated -= handler);
                });
            }
        }

        /// <summary>
        /// With bubbling, focus moving between two children inside _data produces both a LostFocus
        /// and a GotFocus on this control.
        /// </summary>
        public System.IObservable<RoutedEventArgs> LostFocus
        {
            get
            {
                return Observable.Create<RoutedEventArgs>(obs =>
                {
                    RoutedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.LostFocus += handler;
                    return Disposable.Create(() => _data.LostFocus -= handler);
                });
            }
        }

        /// <summary>
        /// The same OldFocus and NewFocus pair as GotKeyboardFocus. When NewFocus is outside _data,
        /// focus has left the control entirely.
        /// </summary>
        public System.IObservable<KeyboardFocusChangedEventArgs> LostKeyboardFocus
        {
            get
            {
                return Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
                {
                    KeyboardFocusChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.LostKeyboardFocus += handler;
                    return Disposable.Create(() => _data.LostKeyboardFocus -= handler);
                });
            }
        }

        /// <summary>
        /// Works as the end marker of a capture-based drag: MouseMove.TakeUntil(LostMouseCapture)
        /// completes as soon as capture goes away, whatever caused it.
        /// </summary>
        public System.IObservable<MouseEventArgs> LostMouseCapture
        {
            get
            {
                return Observable.Create<MouseEventArgs>(obs =>
                {
                    MouseEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.LostMouseCapture += handler;
                    return Disposable.Create(() => _data.LostMouseCapture -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> LostStylusCapture
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.LostStylusCapture += handler;
                    return Disposable.Create(() => _data.LostStylusCapture -= handler);
                });
            }
        }

        /// <summary>
        /// Touch capture is per TouchDevice. Several fingers can each gain and lose capture, so
        /// items from different devices interleave on this one sequence.
        /// </summary>
        public System.IObservable<TouchEventArgs> LostTouchCapture
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.LostTouchCapture += handler;
                    return Disposable.Create(() => _data.LostTouchCapture -= handler);
                });
            }
        }

        /// <summary>
        /// Raised when a manipulation pushes content past its boundary. Within the synchronous call
        /// the observer can read e.BoundaryFeedback to decide how to react.
        /// </summary>
        public System.IObservable<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback
        {
            get
            {
                return Observable.Create<ManipulationBoundaryFeedbackEventArgs>(obs =>
                {
                    EventHandler<ManipulationBoundaryFeedbackEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.ManipulationBoundaryFeedback += handler;
                    return Disposable.Create(() => _data.ManipulationBoundaryFeedback -= handler);
                });
            }
        }

        /// <summary>
        /// The last event of a manipulation, after any inertia phase. e.TotalManipulation holds the
        /// accumulated change, for example a 40-pixel drag as a Translation of length 40.
        /// </summary>
        public System.IObservable<ManipulationCompletedEventArgs> ManipulationCompleted
        {
            get
            {
                return Observable.Create<ManipulationCompletedEventArgs>(obs =>
                {
                    EventHandler<ManipulationCompletedEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.ManipulationCompleted += handler;
                    return Disposable.Create(() => _data.ManipulationCompleted -= handler);
                });
            }
        }

        /// <summary>
        /// Can fire many times per gesture. e.DeltaManipulation holds the change since the previous
        /// item and e.CumulativeManipulation the total so far. Calling e.Complete() inside the
        /// synchronous OnNext ends the manipulation at once.
        /// </summary>
        public System.IObservable<ManipulationDeltaEventArgs> ManipulationDelta
        {
            get
            {
                return Observable.Create<ManipulationDeltaEventArgs>(obs =>
                {
                    EventHandler<ManipulationDeltaEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.ManipulationDelta += handler;
                    return Disposable.Create(() => _data.ManipulationDelta -= handler);
                });
            }
        }

        /// <summary>
        /// Only within this synchronous call can the observer set e.TranslationBehavior or
        /// e.RotationBehavior to tune deceleration before inertia begins.
        /// </summary>
        public System.IObservable<ManipulationInertiaStartingEventArgs> ManipulationInertiaStarting
        {
            get
            {
                return Observable.Create<ManipulationInertiaStartingEventArgs>(obs =>
                {
                    EventHandler<ManipulationInertiaStartingEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.ManipulationInertiaStarting += handler;
                    return Disposable.Create(() => _data.ManipulationInertiaStarting -= handler);
                });
            }
        }

        public System.IObservable<ManipulationStartedEventArgs> ManipulationStarted
        {
            get
            {
                return Observable.Create<ManipulationStartedEventArgs>(obs =>
                {
                    EventHandler<ManipulationStartedEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.ManipulationStarted += handler;
                    return Disposable.Create(() => _data.ManipulationStarted -= handler);
                });
            }
        }

        /// <summary>
        /// Manipulation events are raised only when IsManipulationEnabled is true on the element. A
        /// gesture then arrives as Starting, Started, a run of Delta items, optionally
        /// InertiaStarting followed by more Delta items, and finally Completed, each on its own
        /// sequence here.
        /// </summary>
        public System.IObservable<ManipulationStartingEventArgs> ManipulationStarting
        {
            get
            {
                return Observable.Create<ManipulationStartingEventArgs>(obs =>
                {
                    EventHandler<ManipulationStartingEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.ManipulationStarting += handler;
                    return Disposable.Create(() => _data.ManipulationStarting -= handler);
                });
            }
        }

        /// <summary>
        /// e.ChangedButton says which button went down, and e.ClickCount counts rapid presses: the
        /// second press of a double click reports 2. This bubbles, so presses already handled
        /// inside _data are skipped.
        /// </summary>
        public System.IObservable<MouseButtonEventArgs> MouseDown
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseDown += handler;
                    return Disposable.Create(() => _data.MouseDown -= handler);
                });
            }
        }

        /// <summary>
        /// MouseEnter and MouseLeave are direct events raised on each element separately. Moving
        /// from _data onto one of its children raises no MouseLeave here, because the pointer is
        /// still within _data.
        /// </summary>
        public System.IObservable<MouseEventArgs> MouseEnter
        {
            get
            {
                return Observable.Create<MouseEventArgs>(obs =>
                {
                    MouseEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseEnter += handler;
                    return Disposable.Create(() => _data.MouseEnter -= handler);
                });
            }
        }

        public System.IObservable<MouseEventArgs> MouseLeave
        {
            get
            {
                return Observable.Create<MouseEventArgs>(obs =>
                {
                    MouseEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseLeave += handler;
                    return Disposable.Create(() => _data.MouseLeave -= handler);
                });
            }
        }

        /// <summary>
        /// Raised for the left button only, from the same input as MouseDown. Filtering MouseDown
        /// by e.ChangedButton gives the same presses in one sequence.
        /// </summary>
        public System.IObservable<MouseButtonEventArgs> MouseLeftButtonDown
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseLeftButtonDown += handler;
                    return Disposable.Create(() => _data.MouseLeftButtonDown -= handler);
                });
            }
        }

        public System.IObservable<MouseButtonEventArgs> MouseLeftButtonUp
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseLeftButtonUp += handler;
                    return Disposable.Create(() => _data.MouseLeftButtonUp -= handler);
                });
            }
        }

        /// <summary>
        /// Fires for every pointer movement and can produce many items per second, so sampling or
        /// throttling downstream keeps the work bounded. Positions come from
        /// e.GetPosition(element); this class does not expose _data, so the caller supplies its own
        /// reference.
        /// </summary>
        public System.IObservable<MouseEventArgs> MouseMove
        {
            get
            {
                return Observable.Create<MouseEventArgs>(obs =>
                {
                    MouseEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseMove += handler;
                    return Disposable.Create(() => _data.MouseMove -= handler);
                });
            }
        }

        /// <summary>
        /// MouseRightButtonDown and MouseRightButtonUp come from the same input as MouseDown and
        /// MouseUp, filtered to the right button, like the left-button pair above.
        /// </summary>
        public System.IObservable<MouseButtonEventArgs> MouseRightButtonDown
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseRightButtonDown += handler;
                    return Disposable.Create(() => _data.MouseRightButtonDown -= handler);
                });
            }
        }

        public System.IObservable<MouseButtonEventArgs> MouseRightButtonUp
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseRightButtonUp += handler;
                    return Disposable.Create(() => _data.MouseRightButtonUp -= handler);
                });
            }
        }

        /// <summary>
        /// Pairing it with MouseDown through e.ChangedButton tells which press ended. A press that
        /// began outside _data can still end here.
        /// </summary>
        public System.IObservable<MouseButtonEventArgs> MouseUp
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseUp += handler;
                    return Disposable.Create(() => _data.MouseUp -= handler);
                });
            }
        }

        /// <summary>
        /// e.Delta is positive when the wheel turns away from the user. One standard notch reports
        /// 120, so e.Delta / 120 counts notches: -240 means two notches toward the user, and
        /// high-resolution wheels may report values below 120.
        /// </summary>
        public System.IObservable<MouseWheelEventArgs> MouseWheel
        {
            get
            {
                return Observable.Create<MouseWheelEventArgs>(obs =>
                {
                    MouseWheelEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseWheel += handler;
                    return Disposable.Create(() => _data.MouseWheel -= handler);
                });
            }
        }

        /// <summary>
        /// The Preview events tunnel from the root down and reach _data before any child inside it.
        /// Setting e.Handled in the synchronous call keeps the event from continuing down and
        /// suppresses the matching bubbling event for ordinary handlers.
        /// </summary>
        public System.IObservable<DragEventArgs> PreviewDragEnter
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewDragEnter += handler;
                    return Disposable.Create(() => _data.PreviewDragEnter -= handler);
                });
            }
        }

        public System.IObservable<DragEventArgs> PreviewDragLeave
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewDragLeave += handler;
                    return Disposable.Create(() => _data.PreviewDragLeave -= handler);
                });
            }
        }

        /// <summary>
        /// Like DragOver, setting e.Effects and e.Handled here in the synchronous call decides the
        /// drop feedback before any child of _data sees the drag.
        /// </summary>
        public System.IObservable<DragEventArgs> PreviewDragOver
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewDragOver += handler;
                    return Disposable.Create(() => _data.PreviewDragOver -= handler);
                });
            }
        }

        public System.IObservable<DragEventArgs> PreviewDrop
        {
            get
            {
                return Observable.Create<DragEventArgs>(obs =>
                {
                    DragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewDrop += handler;
                    return Disposable.Create(() => _data.PreviewDrop -= handler);
                });
            }
        }

        /// <summary>
        /// The tunneling form of GiveFeedback. It is raised only while _data is the drag source.
        /// </summary>
        public System.IObservable<GiveFeedbackEventArgs> PreviewGiveFeedback
        {
            get
            {
                return Observable.Create<GiveFeedbackEventArgs>(obs =>
                {
                    GiveFeedbackEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewGiveFeedback += handler;
                    return Disposable.Create(() => _data.PreviewGiveFeedback -= handler);
                });
            }
        }

        /// <summary>
        /// Marking e.Handled true in the synchronous call cancels the focus change, so the element
        /// named in e.NewFocus does not receive focus. This is the place to veto focus, not
        /// GotKeyboardFocus, which arrives after the change.
        /// </summary>
        public System.IObservable<KeyboardFocusChangedEventArgs> PreviewGotKeyboardFocus
        {
            get
            {
                return Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
                {
                    KeyboardFocusChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewGotKeyboardFocus += handler;
                    return Disposable.Create(() => _data.PreviewGotKeyboardFocus -= handler);
                });
            }
        }

        /// <summary>
        /// Tunneling, so it runs before children of _data and before the bubbling KeyDown. Setting
        /// e.Handled true here stops the key from being processed further along the route for
        /// ordinary handlers.
        /// </summary>
        public System.IObservable<KeyEventArgs> PreviewKeyDown
        {
            get
            {
                return Observable.Create<KeyEventArgs>(obs =>
                {
                    KeyEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewKeyDown += handler;
                    return Disposable.Create(() => _data.PreviewKeyDown -= handler);
                });
            }
        }

        public System.IObservable<KeyEventArgs> PreviewKeyUp
        {
            get
            {
                return Observable.Create<KeyEventArgs>(obs =>
                {
                    KeyEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewKeyUp += handler;
                    return Disposable.Create(() => _data.PreviewKeyUp -= handler);
                });
            }
        }

        /// <summary>
        /// The tunneling counterpart of LostKeyboardFocus. Setting e.Handled true keeps focus where
        /// it is.
        /// </summary>
        public System.IObservable<KeyboardFocusChangedEventArgs> PreviewLostKeyboardFocus
        {
            get
            {
                return Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
                {
                    KeyboardFocusChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewLostKeyboardFocus += handler;
                    return Disposable.Create(() => _data.PreviewLostKeyboardFocus -= handler);
                });
            }
        }

        /// <summary>
        /// Arrives before any press handling inside _data, so it sees presses that the bubbling
        /// MouseDown would miss because an inner element handled them.
        /// </summary>
        public System.IObservable<MouseButtonEventArgs> PreviewMouseDown
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseDown += handler;
                    return Disposable.Create(() => _data.PreviewMouseDown -= handler);
                });
            }
        }

        /// <summary>
        /// Left-button-only form of PreviewMouseDown. The same ChangedButton and ClickCount values
        /// are available on the args.
        /// </summary>
        public System.IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonDown
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseLeftButtonDown += handler;
                    return Disposable.Create(() => _data.PreviewMouseLeftButtonDown -= handler);
                });
            }
        }

        public System.IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonUp
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseLeftButtonUp += handler;
                    return Disposable.Create(() => _data.PreviewMouseLeftButtonUp -= handler);
                });
            }
        }

        /// <summary>
        /// The tunneling MouseMove, with the same item rate. It reaches this observer even when an
        /// inner element marks the bubbling move handled.
        /// </summary>
        public System.IObservable<MouseEventArgs> PreviewMouseMove
        {
            get
            {
                return Observable.Create<MouseEventArgs>(obs =>
                {
                    MouseEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseMove += handler;
                    return Disposable.Create(() => _data.PreviewMouseMove -= handler);
                });
            }
        }

        public System.IObservable<MouseButtonEventArgs> PreviewMouseRightButtonDown
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseRightButtonDown += handler;
                    return Disposable.Create(() => _data.PreviewMouseRightButtonDown -= handler);
                });
            }
        }

        public System.IObservable<MouseButtonEventArgs> PreviewMouseRightButtonUp
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseRightButtonUp += handler;
                    return Disposable.Create(() => _data.PreviewMouseRightButtonUp -= handler);
                });
            }
        }

        public System.IObservable<MouseButtonEventArgs> PreviewMouseUp
        {
            get
            {
                return Observable.Create<MouseButtonEventArgs>(obs =>
                {
                    MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseUp += handler;
                    return Disposable.Create(() => _data.PreviewMouseUp -= handler);
                });
            }
        }

        /// <summary>
        /// Setting e.Handled true in the synchronous call keeps the wheel from reaching inner
        /// elements, which stops them from scrolling or changing selection on that turn. e.Delta
        /// follows the same 120-per-notch scale as MouseWheel.
        /// </summary>
        public System.IObservable<MouseWheelEventArgs> PreviewMouseWheel
        {
            get
            {
                return Observable.Create<MouseWheelEventArgs>(obs =>
                {
                    MouseWheelEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseWheel += handler;
                    return Disposable.Create(() => _data.PreviewMouseWheel -= handler);
                });
            }
        }

        /// <summary>
        /// Raised on the drag source during a drag. When e.EscapePressed is true, an observer can
        /// set e.Action to DragAction.Cancel and e.Handled to true within the synchronous call to
        /// stop the drag; e.KeyStates shows which buttons and modifier keys are down.
        /// </summary>
        public System.IObservable<QueryContinueDragEventArgs> PreviewQueryContinueDrag
        {
            get
            {
                return Observable.Create<QueryContinueDragEventArgs>(obs =>
                {
                    QueryContinueDragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewQueryContinueDrag += handler;
                    return Disposable.Create(() => _data.PreviewQueryContinueDrag -= handler);
                });
            }
        }

        /// <summary>
        /// StylusButtonEventArgs carries e.StylusButton, the barrel or eraser button that changed,
        /// rather than a mouse button.
        /// </summary>
        public System.IObservable<StylusButtonEventArgs> PreviewStylusButtonDown
        {
            get
            {
                return Observable.Create<StylusButtonEventArgs>(obs =>
                {
                    StylusButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusButtonDown += handler;
                    return Disposable.Create(() => _data.PreviewStylusButtonDown -= handler);
                });
            }
        }

        public System.IObservable<StylusButtonEventArgs> PreviewStylusButtonUp
        {
            get
            {
                return Observable.Create<StylusButtonEventArgs>(obs =>
                {
                    StylusButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusButtonUp += handler;
                    return Disposable.Create(() => _data.PreviewStylusButtonUp -= handler);
                });
            }
        }

        /// <summary>
        /// StylusDownEventArgs adds e.TapCount, which counts rapid taps the way ClickCount counts
        /// mouse presses.
        /// </summary>
        public System.IObservable<StylusDownEventArgs> PreviewStylusDown
        {
            get
            {
                return Observable.Create<StylusDownEventArgs>(obs =>
                {
                    StylusDownEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusDown += handler;
                    return Disposable.Create(() => _data.PreviewStylusDown -= handler);
                });
            }
        }

        /// <summary>
        /// In-air moves happen while the pen hovers within range without touching, so this fires
        /// between StylusInRange and StylusDown as well as after the pen lifts.
        /// </summary>
        public System.IObservable<StylusEventArgs> PreviewStylusInAirMove
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusInAirMove += handler;
                    return Disposable.Create(() => _data.PreviewStylusInAirMove -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> PreviewStylusInRange
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusInRange += handler;
                    return Disposable.Create(() => _data.PreviewStylusInRange -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> PreviewStylusMove
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusMove += handler;
                    return Disposable.Create(() => _data.PreviewStylusMove -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> PreviewStylusOutOfRange
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusOutOfRange += handler;
                    return Disposable.Create(() => _data.PreviewStylusOutOfRange -= handler);
                });
            }
        }

        /// <summary>
        /// e.SystemGesture names the recognized gesture, such as a tap or a drag, and is the pen
        /// equivalent of interpreting raw down and up pairs.
        /// </summary>
        public System.IObservable<StylusSystemGestureEventArgs> PreviewStylusSystemGesture
        {
            get
            {
                return Observable.Create<StylusSystemGestureEventArgs>(obs =>
                {
                    StylusSystemGestureEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusSystemGesture += handler;
                    return Disposable.Create(() => _data.PreviewStylusSystemGesture -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> PreviewStylusUp
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewStylusUp += handler;
                    return Disposable.Create(() => _data.PreviewStylusUp -= handler);
                });
            }
        }

        /// <summary>
        /// e.Text holds the composed text, which can be several characters at once when an input
        /// method commits a word. Setting e.Handled true in the synchronous call keeps the text
        /// from elements further down the route.
        /// </summary>
        public System.IObservable<TextCompositionEventArgs> PreviewTextInput
        {
            get
            {
                return Observable.Create<TextCompositionEventArgs>(obs =>
                {
                    TextCompositionEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewTextInput += handler;
                    return Disposable.Create(() => _data.PreviewTextInput -= handler);
                });
            }
        }

        /// <summary>
        /// Each finger has its own TouchDevice, and e.TouchDevice.Id tells them apart. Grouping
        /// PreviewTouchDown, PreviewTouchMove and PreviewTouchUp by that Id follows one finger at a
        /// time.
        /// </summary>
        public System.IObservable<TouchEventArgs> PreviewTouchDown
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.PreviewTouchDown += handler;
                    return Disposable.Create(() => _data.PreviewTouchDown -= handler);
                });
            }
        }

        public System.IObservable<TouchEventArgs> PreviewTouchMove
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.PreviewTouchMove += handler;
                    return Disposable.Create(() => _data.PreviewTouchMove -= handler);
                });
            }
        }

        public System.IObservable<TouchEventArgs> PreviewTouchUp
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.PreviewTouchUp += handler;
                    return Disposable.Create(() => _data.PreviewTouchUp -= handler);
                });
            }
        }

        /// <summary>
        /// The bubbling counterpart of PreviewQueryContinueDrag, raised only while _data is the
        /// drag source. Setting e.Action follows the same rules.
        /// </summary>
        public System.IObservable<QueryContinueDragEventArgs> QueryContinueDrag
        {
            get
            {
                return Observable.Create<QueryContinueDragEventArgs>(obs =>
                {
                    QueryContinueDragEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.QueryContinueDrag += handler;
                    return Disposable.Create(() => _data.QueryContinueDrag -= handler);
                });
            }
        }

        /// <summary>
        /// WPF asks which cursor to show. Setting e.Cursor and e.Handled to true within the
        /// synchronous call picks the pointer shape for _data; after a scheduler hop the answer
        /// would arrive too late.
        /// </summary>
        public System.IObservable<QueryCursorEventArgs> QueryCursor
        {
            get
            {
                return Observable.Create<QueryCursorEventArgs>(obs =>
                {
                    QueryCursorEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.QueryCursor += handler;
                    return Disposable.Create(() => _data.QueryCursor -= handler);
                });
            }
        }

        /// <summary>
        /// The bubbling forms of the stylus Preview events. Each one arrives after its tunneling
        /// partner and skips events already handled along the route.
        /// </summary>
        public System.IObservable<StylusButtonEventArgs> StylusButtonDown
        {
            get
            {
                return Observable.Create<StylusButtonEventArgs>(obs =>
                {
                    StylusButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusButtonDown += handler;
                    return Disposable.Create(() => _data.StylusButtonDown -= handler);
                });
            }
        }

        public System.IObservable<StylusButtonEventArgs> StylusButtonUp
        {
            get
            {
                return Observable.Create<StylusButtonEventArgs>(obs =>
                {
                    StylusButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusButtonUp += handler;
                    return Disposable.Create(() => _data.StylusButtonUp -= handler);
                });
            }
        }

        public System.IObservable<StylusDownEventArgs> StylusDown
        {
            get
            {
                return Observable.Create<StylusDownEventArgs>(obs =>
                {
                    StylusDownEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusDown += handler;
                    return Disposable.Create(() => _data.StylusDown -= handler);
                });
            }
        }

        /// <summary>
        /// StylusEnter and StylusLeave are direct events, like MouseEnter and MouseLeave, so moving
        /// onto a child of _data raises no StylusLeave here.
        /// </summary>
        public System.IObservable<StylusEventArgs> StylusEnter
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusEnter += handler;
                    return Disposable.Create(() => _data.StylusEnter -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> StylusInAirMove
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusInAirMove += handler;
                    return Disposable.Create(() => _data.StylusInAirMove -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> StylusInRange
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusInRange += handler;
                    return Disposable.Create(() => _data.StylusInRange -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> StylusLeave
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusLeave += handler;
                    return Disposable.Create(() => _data.StylusLeave -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> StylusMove
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusMove += handler;
                    return Disposable.Create(() => _data.StylusMove -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> StylusOutOfRange
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusOutOfRange += handler;
                    return Disposable.Create(() => _data.StylusOutOfRange -= handler);
                });
            }
        }

        public System.IObservable<StylusSystemGestureEventArgs> StylusSystemGesture
        {
            get
            {
                return Observable.Create<StylusSystemGestureEventArgs>(obs =>
                {
                    StylusSystemGestureEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusSystemGesture += handler;
                    return Disposable.Create(() => _data.StylusSystemGesture -= handler);
                });
            }
        }

        public System.IObservable<StylusEventArgs> StylusUp
        {
            get
            {
                return Observable.Create<StylusEventArgs>(obs =>
                {
                    StylusEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.StylusUp += handler;
                    return Disposable.Create(() => _data.StylusUp -= handler);
                });
            }
        }

        /// <summary>
        /// Arrives after PreviewTextInput and only if nothing along the route marked the text
        /// handled, so text consumed by an editable part inside _data may never show up here.
        /// </summary>
        public System.IObservable<TextCompositionEventArgs> TextInput
        {
            get
            {
                return Observable.Create<TextCompositionEventArgs>(obs =>
                {
                    TextCompositionEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.TextInput += handler;
                    return Disposable.Create(() => _data.TextInput -= handler);
                });
            }
        }

        /// <summary>
        /// e.TouchDevice.Id separates fingers, and e.GetTouchPoint(element) gives position and
        /// bounds relative to an element the caller supplies.
        /// </summary>
        public System.IObservable<TouchEventArgs> TouchDown
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.TouchDown += handler;
                    return Disposable.Create(() => _data.TouchDown -= handler);
                });
            }
        }

        /// <summary>
        /// Direct events like their mouse counterparts: TouchEnter and TouchLeave concern _data's
        /// own bounds, and each finger raises its own pair.
        /// </summary>
        public System.IObservable<TouchEventArgs> TouchEnter
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.TouchEnter += handler;
                    return Disposable.Create(() => _data.TouchEnter -= handler);
                });
            }
        }

        public System.IObservable<TouchEventArgs> TouchLeave
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.TouchLeave += handler;
                    return Disposable.Create(() => _data.TouchLeave -= handler);
                });
            }
        }

        public System.IObservable<TouchEventArgs> TouchMove
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.TouchMove += handler;
                    return Disposable.Create(() => _data.TouchMove -= handler);
                });
            }
        }

        public System.IObservable<TouchEventArgs> TouchUp
        {
            get
            {
                return Observable.Create<TouchEventArgs>(obs =>
                {
                    EventHandler<TouchEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.TouchUp += handler;
                    return Disposable.Create(() => _data.TouchUp -= handler);
                });
            }
        }

        /// <summary>
        /// Raised when the ContextMenu attached to _data or to an inner element closes.
        /// e.OriginalSource names where it started.
        /// </summary>
        public System.IObservable<ContextMenuEventArgs> ContextMenuClosing
        {
            get
            {
                return Observable.Create<ContextMenuEventArgs>(obs =>
                {
                    ContextMenuEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.ContextMenuClosing += handler;
                    return Disposable.Create(() => _data.ContextMenuClosing -= handler);
                });
            }
        }

        /// <summary>
        /// Setting e.Handled true in the synchronous call stops the menu from opening, which lets a
        /// subscriber decide per item, for example only when SelectedItem is not null.
        /// </summary>
        public System.IObservable<ContextMenuEventArgs> ContextMenuOpening
        {
            get
            {
                return Observable.Create<ContextMenuEventArgs>(obs =>
                {
                    ContextMenuEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.ContextMenuOpening += handler;
                    return Disposable.Create(() => _data.ContextMenuOpening -= handler);
                });
            }
        }

        /// <summary>
        /// A plain CLR event. It also fires when DataContext is inherited and an ancestor's
        /// DataContext changes, with OldValue and NewValue as the previous and new objects, either
        /// of which can be null.
        /// </summary>
        public System.IObservable<DependencyPropertyChangedEventArgs> DataContextChanged
        {
            get
            {
                return Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
                {
                    DependencyPropertyChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.DataContextChanged += handler;
                    return Disposable.Create(() => _data.DataContextChanged -= handler);
                });
            }
        }

        /// <summary>
        /// There is no replay. A subscription made after the control already raised Initialized
        /// sees nothing, so a caller that may be late checks IsInitialized first.
        /// </summary>
        public System.IObservable<EventArgs> Initialized
        {
            get
            {
                return Observable.Create<EventArgs>(obs =>
                {
                    EventHandler handler = (s, e) => obs.OnNext(e);
                    _data.Initialized += handler;
                    return Disposable.Create(() => _data.Initialized -= handler);
                });
            }
        }

        /// <summary>
        /// Loaded can be raised more than once, for example when the control is removed from the
        /// tree and added again, so a one-time setup reads this through Take(1) or checks IsLoaded.
        /// </summary>
        public System.IObservable<RoutedEventArgs> Loaded
        {
            get
            {
                return Observable.Create<RoutedEventArgs>(obs =>
                {
                    RoutedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.Loaded += handler;
                    return Disposable.Create(() => _data.Loaded -= handler);
                });
            }
        }

        /// <summary>
        /// e.TargetObject and e.TargetRect describe what asked to be shown. Setting e.Handled true
        /// in the synchronous call stops ancestor ScrollViewers from scrolling to it.
        /// </summary>
        public System.IObservable<RequestBringIntoViewEventArgs> RequestBringIntoView
        {
            get
            {
                return Observable.Create<RequestBringIntoViewEventArgs>(obs =>
                {
                    RequestBringIntoViewEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.RequestBringIntoView += handler;
                    return Disposable.Create(() => _data.RequestBringIntoView -= handler);
                });
            }
        }

        /// <summary>
        /// e.PreviousSize and e.NewSize give both sizes. Going from 100x20 to 120x20 reports
        /// WidthChanged true and HeightChanged false, so a width-only observer can filter on that
        /// flag.
        /// </summary>
        public System.IObservable<SizeChangedEventArgs> SizeChanged
        {
            get
            {
                return Observable.Create<SizeChangedEventArgs>(obs =>
                {
                    SizeChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.SizeChanged += handler;
                    return Disposable.Create(() => _data.SizeChanged -= handler);
                });
            }
        }

        /// <summary>
        /// WPF raises SourceUpdated only for bindings on _data, or inside it, that set
        /// NotifyOnSourceUpdated to true. Without that flag this stays silent even as values flow.
        /// </summary>
        public System.IObservable<System.Windows.Data.DataTransferEventArgs> SourceUpdated
        {
            get
            {
                return Observable.Create<System.Windows.Data.DataTransferEventArgs>(obs =>
                {
                    // The binding events use the generic EventHandler with DataTransferEventArgs,
                    // which is fully qualified here because System.Windows.Data is not among the
                    // imported namespaces.
                    EventHandler<System.Windows.Data.DataTransferEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.SourceUpdated += handler;
                    return Disposable.Create(() => _data.SourceUpdated -= handler);
                });
            }
        }

        /// <summary>
        /// TargetUpdated likewise requires NotifyOnTargetUpdated on the binding. e.Property names
        /// which dependency property received the new value.
        /// </summary>
        public System.IObservable<System.Windows.Data.DataTransferEventArgs> TargetUpdated
        {
            get
            {
                return Observable.Create<System.Windows.Data.DataTransferEventArgs>(obs =>
                {
                    EventHandler<System.Windows.Data.DataTransferEventArgs> handler = (s, e) => obs.OnNext(e);
                    _data.TargetUpdated += handler;
                    return Disposable.Create(() => _data.TargetUpdated -= handler);
                });
            }
        }

        /// <summary>
        /// Raised as the ToolTip of _data or of an inner element closes. Pairing it with
        /// ToolTipOpening brackets the time a tooltip is shown.
        /// </summary>
        public System.IObservable<ToolTipEventArgs> ToolTipClosing
        {
            get
            {
                return Observable.Create<ToolTipEventArgs>(obs =>
                {
                    ToolTipEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.ToolTipClosing += handler;
                    return Disposable.Create(() => _data.ToolTipClosing -= handler);
                });
            }
        }

        /// <summary>
        /// Setting e.Handled true in the synchronous call keeps the tooltip from appearing for that
        /// hover, which allows showing it only under some condition.
        /// </summary>
        public System.IObservable<ToolTipEventArgs> ToolTipOpening
        {
            get
            {
                return Observable.Create<ToolTipEventArgs>(obs =>
                {
                    ToolTipEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.ToolTipOpening += handler;
                    return Disposable.Create(() => _data.ToolTipOpening -= handler);
                });
            }
        }

        /// <summary>
        /// The control's event list holds each handler and, through its closure, the observer. The
        /// whole observer chain stays reachable as long as the ComboBox does, until the
        /// subscription is disposed. Unloaded does not remove anything by itself.
        /// </summary>
        public System.IObservable<RoutedEventArgs> Unloaded
        {
            get
            {
                return Observable.Create<RoutedEventArgs>(obs =>
                {
                    RoutedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.Unloaded += handler;
                    return Disposable.Create(() => _data.Unloaded -= handler);
                });
            }
        }

        /// <summary>
        /// Raised by Control after the second press of a double click. The same input also produces
        /// MouseDown items, the second with ClickCount 2. The fully qualified names here resolve to
        /// the same types as the short names used above.
        /// </summary>
        public System.IObservable<System.Windows.Input.MouseButtonEventArgs> MouseDoubleClick
        {
            get
            {
                return Observable.Create<System.Windows.Input.MouseButtonEventArgs>(obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.MouseDoubleClick += handler;
                    return Disposable.Create(() => _data.MouseDoubleClick -= handler);
                });
            }
        }

        /// <summary>
        /// The tunneling form, raised before the bubbling MouseDoubleClick. Handled set here keeps
        /// the double click from elements further down the route.
        /// </summary>
        public System.IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseDoubleClick
        {
            get
            {
                return Observable.Create<System.Windows.Input.MouseButtonEventArgs>(obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.PreviewMouseDoubleClick += handler;
                    return Disposable.Create(() => _data.PreviewMouseDoubleClick -= handler);
                });
            }
        }

        /// <summary>
        /// e.AddedItems and e.RemovedItems hold the change. Choosing B after A gives Added [B] and
        /// Removed [A], and clearing the selection leaves Added empty. The event is routed and
        /// bubbles, so a selector inside _data raising it would also arrive here, with
        /// e.OriginalSource telling them apart.
        /// </summary>
        public System.IObservable<System.Windows.Controls.SelectionChangedEventArgs> SelectionChanged
        {
            get
            {
                return Observable.Create<System.Windows.Controls.SelectionChangedEventArgs>(obs =>
                {
                    System.Windows.Controls.SelectionChangedEventHandler handler = (s, e) => obs.OnNext(e);
                    _data.SelectionChanged += handler;
                    return Disposable.Create(() => _data.SelectionChanged -= handler);
                });
            }
        }

        /// <summary>
        /// A plain CLR event with bare EventArgs, so an item signals only that the close happened.
        /// Current state comes from reading IsDropDownOpen or SelectedItem on the control.
        /// </summary>
        public System.IObservable<EventArgs> DropDownClosed
        {
            get
            {
                return Observable.Create<EventArgs>(obs =>
                {
                    System.EventHandler handler = (s, e) => obs.OnNext(e);
                    _data.DropDownClosed += handler;
                    return Disposable.Create(() => _data.DropDownClosed -= handler);
                });
            }
        }

        /// <summary>
        /// Combining it with the close event, as DropDownOpened.SelectMany(_ =&gt;
        /// SelectionChanged.TakeUntil(DropDownClosed)), keeps only the selections made while the
        /// list was open. The inner subscriptions are disposed, and their handlers detached, at
        /// each close.
        /// </summary>
        public System.IObservable<EventArgs> DropDownOpened
        {
            get
            {
                return Observable.Create<EventArgs>(obs =>
                {
                    System.EventHandler handler = (s, e) => obs.OnNext(e);
                    _data.DropDownOpened += handler;
                    return Disposable.Create(() => _data.DropDownOpened -= handler);
                });
            }
        }
    }
}
