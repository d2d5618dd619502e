/*
 * Turns the events of a single ListBox into Rx observables, so callers can compose input, focus,
 * drag, layout and selection notifications with LINQ operators instead of attaching handlers by
 * hand. Each property builds a cold observable with Observable.Create: every Subscribe attaches a
 * new handler to the stored ListBox that forwards only the event arguments to the observer, and
 * disposing that subscription detaches exactly that handler. No handler is shared between
 * subscriptions and nothing is buffered. The streams never call OnCompleted or OnError, so
 * disposing the subscription is the only way to end one. Because OnNext runs inside the WPF
 * handler, a subscriber that sets Handled or another writable argument does so before the event
 * continues routing.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace System.Windows.Controls
{
    /// <summary>
    /// Internal, non-static class whose only state is the ListBox reference. The events it reaches
    /// are declared at several levels of the WPF hierarchy (UIElement, FrameworkElement, Control,
    /// Selector), and each one is reached through a cast to its declaring type. Several wrappers
    /// over the same ListBox do not interfere; each attaches handlers only while one of its
    /// observables is subscribed.
    /// </summary>
    class RxListBoxEvents {
        /// <summary>
        /// Set once in the constructor and read by every subscribe and dispose action. While a
        /// subscription is live, the ListBox's handler list references the observer, so the
        /// observer stays reachable from the ListBox until the subscription is disposed.
        /// </summary>
        private readonly ListBox _data;

        /// <summary>
        /// The argument must be non-null. It is stored without a check, so a null only shows up as
        /// a NullReferenceException when some observable is first subscribed and its += runs, not
        /// at construction.
        /// </summary>
        public RxListBoxEvents(ListBox data) {
            // Construction attaches nothing. Every handler is added lazily by a Subscribe, so
            // creating a wrapper has no effect on the ListBox until something subscribes.
            _data = data;
        }

        /// <summary>
        /// The expression body returns a new observable on every property access. That does no harm
        /// because the observable holds no state of its own. Subscribing twice, through one stored
        /// instance or through two accesses, attaches two independent handlers, and each receives
        /// every DragEnter.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> DragEnter
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    // The handler is kept in a local so that the exact same delegate instance can
                    // be passed to -= later. A separately written lambda with its own closure
                    // would not compare equal, so -= would remove nothing and the handler would
                    // stay attached. The sender is dropped; for routed events, e.Source and
                    // e.OriginalSource still tell where the event came from.
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).DragEnter += evt;
                    // Rx runs a Disposable.Create action only on the first Dispose, so disposing
                    // twice detaches once. Only this subscription's handler is removed, and other
                    // subscriptions to the same event keep receiving values. The cast to UIElement
                    // is an upcast that cannot fail for a ListBox; it only selects where the event
                    // is declared.
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).DragEnter -= evt);
                });

        /// <summary>
        /// DragEnter, DragLeave, DragOver and Drop all deliver DragEventArgs. Once streams are
        /// merged, e.RoutedEvent is the only field that tells them apart.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> DragLeave
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    // This handler has the same shape as the DragEnter one, and the same
                    // delegate-identity rule applies when it is removed.
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).DragLeave += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).DragLeave -= evt);
                });

        /// <summary>
        /// DragOver is raised repeatedly while a drag moves across the ListBox. Setting e.Effects
        /// and e.Handled in OnNext reaches the drag operation only because the observer runs
        /// synchronously inside the handler. Inserting ObserveOn or any other scheduler hop would
        /// let the handler return before the subscriber sets them.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> DragOver
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).DragOver += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).DragOver -= evt);
                });

        /// <summary>
        /// Drop delivers the payload in e.Data and the pointer position via e.GetPosition. Items
        /// only arrive if AllowDrop is enabled on the ListBox or an element beneath the pointer;
        /// otherwise the drag events are not raised here.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> Drop
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).Drop += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).Drop -= evt);
                });

        /// <summary>
        /// DependencyPropertyChangedEventArgs is a struct with OldValue and NewValue typed as
        /// object, so subscribers must unbox them to bool. This is a CLR event, not a routed one,
        /// so there is no Handled flag to set.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> FocusableChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).FocusableChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).FocusableChanged -= evt);
                });

        /// <summary>
        /// GiveFeedback is raised on the drag source, not the target, so values arrive only while a
        /// DragDrop.DoDragDrop started from this ListBox is running. Setting UseDefaultCursors to
        /// false and Handled to true synchronously lets a subscriber supply its own cursor.
        /// </summary>
        public IObservable<System.Windows.GiveFeedbackEventArgs> GiveFeedback
            => Observable.Create<System.Windows.GiveFeedbackEventArgs>(
                obs =>
                {
                    System.Windows.GiveFeedbackEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).GiveFeedback += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).GiveFeedback -= evt);
                });

        /// <summary>
        /// GotFocus bubbles, so focus landing on any item inside the ListBox also emits here.
        /// Compare e.OriginalSource with the ListBox to tell the two cases apart.
        /// </summary>
        public IObservable<System.Windows.RoutedEventArgs> GotFocus
            => Observable.Create<System.Windows.RoutedEventArgs>(
                obs =>
                {
                    System.Windows.RoutedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).GotFocus += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).GotFocus -= evt);
                });

        /// <summary>
        /// KeyboardFocusChangedEventArgs carries OldFocus and NewFocus. Either can be null when
        /// focus comes from, or goes to, outside the window.
        /// </summary>
        public IObservable<System.Windows.Input.KeyboardFocusChangedEventArgs> GotKeyboardFocus
            => Observable.Create<System.Windows.Input.KeyboardFocusChangedEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyboardFocusChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).GotKeyboardFocus += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).GotKeyboardFocus -= evt);
                });

        /// <summary>
        /// Values arrive when Mouse.Capture or CaptureMouse gives this ListBox, or an element
        /// routing through it, the mouse capture.
        /// </summary>
        public IObservable<System.Windows.Input.MouseEventArgs> GotMouseCapture
            => Observable.Create<System.Windows.Input.MouseEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).GotMouseCapture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).GotMouseCapture -= evt);
                });

        /// <summary>
        /// Values arrive when the stylus is captured. They pair with LostStylusCapture at 270 for
        /// tracking a capture's lifetime.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> GotStylusCapture
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).GotStylusCapture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).GotStylusCapture -= evt);
                });

        /// <summary>
        /// Touch capture is per touch device, so e.TouchDevice tells which finger gained capture
        /// when several touch points are active.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> GotTouchCapture
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    // Touch events use the generic EventHandler<TouchEventArgs> rather than a
                    // dedicated delegate type. The local's type must match the event's declared
                    // type exactly or the += will not compile.
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).GotTouchCapture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).GotTouchCapture -= evt);
                });

        /// <summary>
        /// IsEnabled is coerced by ancestors. Disabling a parent panel therefore emits OldValue
        /// true and NewValue false here, even though nothing set IsEnabled on the ListBox itself.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsEnabledChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsEnabledChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsEnabledChanged -= evt);
                });

        /// <summary>
        /// Only hit-testing of the ListBox itself is reported. NewValue false means mouse and touch
        /// input will pass through it.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsHitTestVisibleChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsHitTestVisibleChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsHitTestVisibleChanged -= evt);
                });

        /// <summary>
        /// This reports focus on the ListBox element only. If keyboard focus moves from the ListBox
        /// to one of its items, this emits true then false, while IsKeyboardFocusWithinChanged at
        /// 144 stays silent.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsKeyboardFocusedChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsKeyboardFocusedChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsKeyboardFocusedChanged -= evt);
                });

        /// <summary>
        /// This reports focus anywhere in the ListBox's subtree. Moving focus between two items
        /// inside it produces no value, because the property stays true.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsKeyboardFocusWithinChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsKeyboardFocusWithinChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsKeyboardFocusWithinChanged -= evt);
                });

        /// <summary>
        /// This emits only when the ListBox itself gains or loses mouse capture, not when a
        /// descendant does.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsMouseCapturedChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsMouseCapturedChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsMouseCapturedChanged -= evt);
                });

        /// <summary>
        /// This tracks capture held by the ListBox or any descendant, so it emits once when capture
        /// enters the subtree and once when it leaves.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsMouseCaptureWithinChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsMouseCaptureWithinChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsMouseCaptureWithinChanged -= evt);
                });

        /// <summary>
        /// This emits only when the ListBox is the topmost element under the pointer. Moving onto
        /// an item inside it emits false, because the item is then directly over.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsMouseDirectlyOverChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsMouseDirectlyOverChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsMouseDirectlyOverChanged -= evt);
                });

        /// <summary>
        /// This is the stylus counterpart of IsMouseCapturedChanged and covers the ListBox element
        /// alone.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsStylusCapturedChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsStylusCapturedChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsStylusCapturedChanged -= evt);
                });

        /// <summary>
        /// This emits when stylus capture enters or leaves the ListBox's subtree as a whole.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsStylusCaptureWithinChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsStylusCaptureWithinChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsStylusCaptureWithinChanged -= evt);
                });

        /// <summary>
        /// As with the mouse version at 171, hovering over a child element makes this emit false.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsStylusDirectlyOverChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsStylusDirectlyOverChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsStylusDirectlyOverChanged -= evt);
                });

        /// <summary>
        /// IsVisible also depends on ancestors and on being in a rendered tree. Collapsing a
        /// parent, or removing the ListBox from its window, emits NewValue false here.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> IsVisibleChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).IsVisibleChanged += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).IsVisibleChanged -= evt);
                });

        /// <summary>
        /// KeyDown bubbles after the control's own handling. Keys that the ListBox or an inner
        /// element marks handled never reach a handler attached with +=, so no value is emitted for
        /// them. PreviewKeyDown at 486 sees them first.
        /// </summary>
        public IObservable<System.Windows.Input.KeyEventArgs> KeyDown
            => Observable.Create<System.Windows.Input.KeyEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).KeyDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).KeyDown -= evt);
                });

        /// <summary>
        /// KeyUp delivers e.Key. e.IsRepeat is not useful here the way it is for KeyDown, because
        /// auto-repeat produces repeated KeyDown events, not repeated KeyUp events.
        /// </summary>
        public IObservable<System.Windows.Input.KeyEventArgs> KeyUp
            => Observable.Create<System.Windows.Input.KeyEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).KeyUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).KeyUp -= evt);
                });

        /// <summary>
        /// LayoutUpdated is a plain CLR event, and WPF raises it after layout passes that need not
        /// involve this ListBox, so it can be very frequent. Subscribers commonly Throttle or
        /// Sample it.
        /// </summary>
        public IObservable<System.EventArgs> LayoutUpdated
            => Observable.Create<System.EventArgs>(
                obs =>
                {
                    // The non-generic EventHandler is needed because LayoutUpdated is declared
                    // with it. The observable is typed as System.EventArgs, which carries no data.
                    System.EventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).LayoutUpdated += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).LayoutUpdated -= evt);
                });

        /// <summary>
        /// LostFocus is the bubbling counterpart of GotFocus, so an item losing logical focus
        /// inside the ListBox also emits here.
        /// </summary>
        public IObservable<System.Windows.RoutedEventArgs> LostFocus
            => Observable.Create<System.Windows.RoutedEventArgs>(
                obs =>
                {
                    System.Windows.RoutedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).LostFocus += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).LostFocus -= evt);
                });

        /// <summary>
        /// NewFocus tells where keyboard focus went. A subscriber can test whether it is still
        /// inside the ListBox before reacting to the loss.
        /// </summary>
        public IObservable<System.Windows.Input.KeyboardFocusChangedEventArgs> LostKeyboardFocus
            => Observable.Create<System.Windows.Input.KeyboardFocusChangedEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyboardFocusChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).LostKeyboardFocus += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).LostKeyboardFocus -= evt);
                });

        /// <summary>
        /// Values arrive when mouse capture is released or taken away, including when another
        /// window takes it.
        /// </summary>
        public IObservable<System.Windows.Input.MouseEventArgs> LostMouseCapture
            => Observable.Create<System.Windows.Input.MouseEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).LostMouseCapture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).LostMouseCapture -= evt);
                });

        /// <summary>
        /// This pairs with GotStylusCapture at 99. Subscribing to both, with Merge or with Select
        /// into a flag, gives the current capture state.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> LostStylusCapture
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).LostStylusCapture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).LostStylusCapture -= evt);
                });

        /// <summary>
        /// Each value refers to one touch device. Losing capture for one finger does not imply that
        /// other touch points have lost it.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> LostTouchCapture
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).LostTouchCapture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).LostTouchCapture -= evt);
                });

        /// <summary>
        /// Every manipulation event needs IsManipulationEnabled to be true on the ListBox or on an
        /// element inside it; otherwise these observables stay silent. This one reports that a
        /// manipulation has hit its container's boundary.
        /// </summary>
        public IObservable<System.Windows.Input.ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback
            => Observable.Create<System.Windows.Input.ManipulationBoundaryFeedbackEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.ManipulationBoundaryFeedbackEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).ManipulationBoundaryFeedback += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).ManipulationBoundaryFeedback -= evt);
                });

        /// <summary>
        /// e.TotalManipulation and e.FinalVelocities summarize the gesture once it has ended,
        /// including any inertia phase.
        /// </summary>
        public IObservable<System.Windows.Input.ManipulationCompletedEventArgs> ManipulationCompleted
            => Observable.Create<System.Windows.Input.ManipulationCompletedEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.ManipulationCompletedEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).ManipulationCompleted += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).ManipulationCompleted -= evt);
                });

        /// <summary>
        /// DeltaManipulation holds the change since the previous value, and CumulativeManipulation
        /// holds the change since the start. Two successive deltas with Translation.X of 5 and 3
        /// give a cumulative X of 8.
        /// </summary>
        public IObservable<System.Windows.Input.ManipulationDeltaEventArgs> ManipulationDelta
            => Observable.Create<System.Windows.Input.ManipulationDeltaEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.ManipulationDeltaEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).ManipulationDelta += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).ManipulationDelta -= evt);
                });

        /// <summary>
        /// Deceleration settings must be written to e before the handler returns. This works only
        /// while the subscriber runs synchronously, with no scheduler hop in between.
        /// </summary>
        public IObservable<System.Windows.Input.ManipulationInertiaStartingEventArgs> ManipulationInertiaStarting
            => Observable.Create<System.Windows.Input.ManipulationInertiaStartingEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.ManipulationInertiaStartingEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).ManipulationInertiaStarting += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).ManipulationInertiaStarting -= evt);
                });

        /// <summary>
        /// e.ManipulationOrigin gives the start point relative to the manipulation container.
        /// </summary>
        public IObservable<System.Windows.Input.ManipulationStartedEventArgs> ManipulationStarted
            => Observable.Create<System.Windows.Input.ManipulationStartedEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.ManipulationStartedEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).ManipulationStarted += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).ManipulationStarted -= evt);
                });

        /// <summary>
        /// e.ManipulationContainer and e.Mode can be changed here, and the change counts only if it
        /// is written synchronously inside OnNext.
        /// </summary>
        public IObservable<System.Windows.Input.ManipulationStartingEventArgs> ManipulationStarting
            => Observable.Create<System.Windows.Input.ManipulationStartingEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.ManipulationStartingEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).ManipulationStarting += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).ManipulationStarting -= evt);
                });

        /// <summary>
        /// MouseDown covers every button. e.ChangedButton tells which one, and e.ClickCount counts
        /// rapid repeats, for example 2 for the second press of a double click.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseDown
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseDown -= evt);
                });

        /// <summary>
        /// MouseEnter is a direct event raised as the pointer crosses the ListBox's own boundary.
        /// Moving between items inside it does not emit again.
        /// </summary>
        public IObservable<System.Windows.Input.MouseEventArgs> MouseEnter
            => Observable.Create<System.Windows.Input.MouseEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseEnter += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseEnter -= evt);
                });

        /// <summary>
        /// This emits once as the pointer leaves the ListBox boundary, or when the ListBox is
        /// removed from under the pointer.
        /// </summary>
        public IObservable<System.Windows.Input.MouseEventArgs> MouseLeave
            => Observable.Create<System.Windows.Input.MouseEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseLeave += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseLeave -= evt);
                });

        /// <summary>
        /// If an element inside the ListBox marks the left press handled, no value arrives here.
        /// PreviewMouseLeftButtonDown at 522 runs before any such handling.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseLeftButtonDown
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseLeftButtonDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseLeftButtonDown -= evt);
                });

        /// <summary>
        /// This is subject to the same handled-event limit as 369. A release that starts inside an
        /// item and is handled there is not seen.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseLeftButtonUp
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseLeftButtonUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseLeftButtonUp -= evt);
                });

        /// <summary>
        /// MouseMove fires for every pointer movement and can produce many values per second.
        /// e.GetPosition(_data) gives coordinates relative to the ListBox.
        /// </summary>
        public IObservable<System.Windows.Input.MouseEventArgs> MouseMove
            => Observable.Create<System.Windows.Input.MouseEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseMove -= evt);
                });

        /// <summary>
        /// This is the right-button press. If the press opens a context menu, ContextMenuOpening at
        /// 891 follows.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseRightButtonDown
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseRightButtonDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseRightButtonDown -= evt);
                });

        /// <summary>
        /// This is the right-button release. It bubbles, so releases over items also arrive unless
        /// they are marked handled on the way.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseRightButtonUp
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseRightButtonUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseRightButtonUp -= evt);
                });

        /// <summary>
        /// This is the generic button release. Filter on e.ChangedButton when only one button
        /// matters.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseUp
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseUp -= evt);
                });

        /// <summary>
        /// e.Delta is positive when the wheel turns away from the user. One standard notch gives
        /// 120, so a value of 240 means two notches. A ScrollViewer inside the ListBox may mark
        /// wheel events handled before they bubble this far.
        /// </summary>
        public IObservable<System.Windows.Input.MouseWheelEventArgs> MouseWheel
            => Observable.Create<System.Windows.Input.MouseWheelEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseWheelEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).MouseWheel += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).MouseWheel -= evt);
                });

        /// <summary>
        /// Preview events tunnel from the window root down to the target, before their bubbling
        /// counterparts. Setting Handled here suppresses the normal handlers for DragEnter.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> PreviewDragEnter
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewDragEnter += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewDragEnter -= evt);
                });

        /// <summary>
        /// This tunnels before DragLeave and is subject to the same Handled rule as 432.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> PreviewDragLeave
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewDragLeave += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewDragLeave -= evt);
                });

        /// <summary>
        /// Setting e.Effects here, before bubbling DragOver handlers run, lets a subscriber decide
        /// the allowed effect ahead of handlers inside the ListBox.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> PreviewDragOver
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewDragOver += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewDragOver -= evt);
                });

        /// <summary>
        /// This tunnels before Drop. Marking it handled here suppresses the normal handlers for the
        /// drop, including those of descendants.
        /// </summary>
        public IObservable<System.Windows.DragEventArgs> PreviewDrop
            => Observable.Create<System.Windows.DragEventArgs>(
                obs =>
                {
                    System.Windows.DragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewDrop += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewDrop -= evt);
                });

        /// <summary>
        /// PreviewGiveFeedback is the tunneling form of GiveFeedback, so it too fires only while
        /// this ListBox is the drag source.
        /// </summary>
        public IObservable<System.Windows.GiveFeedbackEventArgs> PreviewGiveFeedback
            => Observable.Create<System.Windows.GiveFeedbackEventArgs>(
                obs =>
                {
                    System.Windows.GiveFeedbackEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewGiveFeedback += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewGiveFeedback -= evt);
                });

        /// <summary>
        /// Setting e.Handled in this tunneling event stops keyboard focus from moving to the new
        /// element.
        /// </summary>
        public IObservable<System.Windows.Input.KeyboardFocusChangedEventArgs> PreviewGotKeyboardFocus
            => Observable.Create<System.Windows.Input.KeyboardFocusChangedEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyboardFocusChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewGotKeyboardFocus += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewGotKeyboardFocus -= evt);
                });

        /// <summary>
        /// This arrives before the control's own key handling, so navigation keys that KeyDown at
        /// 216 may never see reach subscribers here. Marking one handled here stops the ListBox
        /// from acting on it.
        /// </summary>
        public IObservable<System.Windows.Input.KeyEventArgs> PreviewKeyDown
            => Observable.Create<System.Windows.Input.KeyEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewKeyDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewKeyDown -= evt);
                });

        /// <summary>
        /// This is the tunneling form of KeyUp. It precedes any handling by elements inside the
        /// ListBox.
        /// </summary>
        public IObservable<System.Windows.Input.KeyEventArgs> PreviewKeyUp
            => Observable.Create<System.Windows.Input.KeyEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewKeyUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewKeyUp -= evt);
                });

        /// <summary>
        /// Marking this tunneling event handled keeps keyboard focus where it is.
        /// </summary>
        public IObservable<System.Windows.Input.KeyboardFocusChangedEventArgs> PreviewLostKeyboardFocus
            => Observable.Create<System.Windows.Input.KeyboardFocusChangedEventArgs>(
                obs =>
                {
                    System.Windows.Input.KeyboardFocusChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewLostKeyboardFocus += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewLostKeyboardFocus -= evt);
                });

        /// <summary>
        /// The tunneling press arrives before items inside the ListBox process the click, so it
        /// sees presses that MouseDown at 342 may miss.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseDown
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseDown -= evt);
                });

        /// <summary>
        /// This arrives before an item can mark the left press handled. It is the usual place to
        /// start a drag-from-list gesture.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseLeftButtonDown
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseLeftButtonDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseLeftButtonDown -= evt);
                });

        /// <summary>
        /// This is the tunneling counterpart of 378 and sees releases before inner elements can
        /// handle them.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseLeftButtonUp
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseLeftButtonUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseLeftButtonUp -= evt);
                });

        /// <summary>
        /// Like MouseMove, this fires for every movement, but it arrives before descendants handle
        /// it.
        /// </summary>
        public IObservable<System.Windows.Input.MouseEventArgs> PreviewMouseMove
            => Observable.Create<System.Windows.Input.MouseEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseMove -= evt);
                });

        /// <summary>
        /// This is the tunneling right-button press, seen ahead of any handling by items.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseRightButtonDown
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseRightButtonDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseRightButtonDown -= evt);
                });

        /// <summary>
        /// This is the tunneling right-button release.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseRightButtonUp
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseRightButtonUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseRightButtonUp -= evt);
                });

        /// <summary>
        /// This is the tunneling generic button release. e.ChangedButton identifies the button.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseUp
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseUp -= evt);
                });

        /// <summary>
        /// Marking this handled stops an inner ScrollViewer from scrolling on the wheel. e.Delta
        /// follows the same scale as at 423.
        /// </summary>
        public IObservable<System.Windows.Input.MouseWheelEventArgs> PreviewMouseWheel
            => Observable.Create<System.Windows.Input.MouseWheelEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseWheelEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewMouseWheel += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewMouseWheel -= evt);
                });

        /// <summary>
        /// This is raised on the drag source. Setting e.Action to DragAction.Cancel synchronously,
        /// for example when e.EscapePressed is true, aborts the drag.
        /// </summary>
        public IObservable<System.Windows.QueryContinueDragEventArgs> PreviewQueryContinueDrag
            => Observable.Create<System.Windows.QueryContinueDragEventArgs>(
                obs =>
                {
                    System.Windows.QueryContinueDragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewQueryContinueDrag += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewQueryContinueDrag -= evt);
                });

        /// <summary>
        /// e.StylusButton identifies which barrel button was pressed.
        /// </summary>
        public IObservable<System.Windows.Input.StylusButtonEventArgs> PreviewStylusButtonDown
            => Observable.Create<System.Windows.Input.StylusButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusButtonDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusButtonDown -= evt);
                });

        /// <summary>
        /// This pairs with 594 for the release of a stylus button.
        /// </summary>
        public IObservable<System.Windows.Input.StylusButtonEventArgs> PreviewStylusButtonUp
            => Observable.Create<System.Windows.Input.StylusButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusButtonUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusButtonUp -= evt);
                });

        /// <summary>
        /// StylusDownEventArgs adds TapCount to the stylus data. Its tunneling form arrives before
        /// inner elements handle the stylus contact.
        /// </summary>
        public IObservable<System.Windows.Input.StylusDownEventArgs> PreviewStylusDown
            => Observable.Create<System.Windows.Input.StylusDownEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusDownEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusDown -= evt);
                });

        /// <summary>
        /// In-air moves are reported while the pen hovers within detection range without touching
        /// the surface.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> PreviewStylusInAirMove
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusInAirMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusInAirMove -= evt);
                });

        /// <summary>
        /// This emits when a pen comes into the digitizer's detection range over the ListBox.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> PreviewStylusInRange
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusInRange += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusInRange -= evt);
                });

        /// <summary>
        /// This is raised for stylus movement while the stylus is in contact with the surface,
        /// ahead of handlers further down the tree.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> PreviewStylusMove
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusMove -= evt);
                });

        /// <summary>
        /// This is the tunneling notice that the pen has left detection range.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> PreviewStylusOutOfRange
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusOutOfRange += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusOutOfRange -= evt);
                });

        /// <summary>
        /// e.SystemGesture names the recognized gesture, such as a tap or a drag.
        /// </summary>
        public IObservable<System.Windows.Input.StylusSystemGestureEventArgs> PreviewStylusSystemGesture
            => Observable.Create<System.Windows.Input.StylusSystemGestureEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusSystemGestureEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusSystemGesture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusSystemGesture -= evt);
                });

        /// <summary>
        /// This is the tunneling stylus-lift event. It is paired with PreviewStylusDown at 612.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> PreviewStylusUp
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewStylusUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewStylusUp -= evt);
                });

        /// <summary>
        /// e.Text can hold more than one character when an input method composes text. Marking this
        /// handled stops TextInput at 828 from being raised.
        /// </summary>
        public IObservable<System.Windows.Input.TextCompositionEventArgs> PreviewTextInput
            => Observable.Create<System.Windows.Input.TextCompositionEventArgs>(
                obs =>
                {
                    System.Windows.Input.TextCompositionEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewTextInput += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewTextInput -= evt);
                });

        /// <summary>
        /// This is the tunneling touch-down event, seen before items handle the contact.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> PreviewTouchDown
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewTouchDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewTouchDown -= evt);
                });

        /// <summary>
        /// This fires once per reported movement of each touch point, so multi-finger input
        /// interleaves values from several devices.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> PreviewTouchMove
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewTouchMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewTouchMove -= evt);
                });

        /// <summary>
        /// This is the tunneling touch-up event. Pair it with e.TouchDevice from 684 to track one
        /// finger's lifetime.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> PreviewTouchUp
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).PreviewTouchUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).PreviewTouchUp -= evt);
                });

        /// <summary>
        /// QueryContinueDrag is the bubbling form of 585 and is raised only on the drag source.
        /// </summary>
        public IObservable<System.Windows.QueryContinueDragEventArgs> QueryContinueDrag
            => Observable.Create<System.Windows.QueryContinueDragEventArgs>(
                obs =>
                {
                    System.Windows.QueryContinueDragEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).QueryContinueDrag += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).QueryContinueDrag -= evt);
                });

        /// <summary>
        /// To change the pointer cursor, set e.Cursor and also set e.Handled to true inside OnNext.
        /// Without Handled, later handlers may replace the cursor.
        /// </summary>
        public IObservable<System.Windows.Input.QueryCursorEventArgs> QueryCursor
            => Observable.Create<System.Windows.Input.QueryCursorEventArgs>(
                obs =>
                {
                    System.Windows.Input.QueryCursorEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).QueryCursor += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).QueryCursor -= evt);
                });

        /// <summary>
        /// This is the bubbling stylus-button press. It is skipped when an inner element has
        /// already handled it.
        /// </summary>
        public IObservable<System.Windows.Input.StylusButtonEventArgs> StylusButtonDown
            => Observable.Create<System.Windows.Input.StylusButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusButtonDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusButtonDown -= evt);
                });

        /// <summary>
        /// This is the bubbling stylus-button release.
        /// </summary>
        public IObservable<System.Windows.Input.StylusButtonEventArgs> StylusButtonUp
            => Observable.Create<System.Windows.Input.StylusButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusButtonUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusButtonUp -= evt);
                });

        /// <summary>
        /// e.TapCount of 2 indicates a double tap.
        /// </summary>
        public IObservable<System.Windows.Input.StylusDownEventArgs> StylusDown
            => Observable.Create<System.Windows.Input.StylusDownEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusDownEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusDown -= evt);
                });

        /// <summary>
        /// StylusEnter, like MouseEnter, concerns only the ListBox's own boundary.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusEnter
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusEnter += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusEnter -= evt);
                });

        /// <summary>
        /// This is the bubbling form of 621.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusInAirMove
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusInAirMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusInAirMove -= evt);
                });

        /// <summary>
        /// This is the bubbling form of 630.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusInRange
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusInRange += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusInRange -= evt);
                });

        /// <summary>
        /// This is raised when the stylus leaves the ListBox boundary.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusLeave
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusLeave += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusLeave -= evt);
                });

        /// <summary>
        /// This is the bubbling stylus move. It is frequent enough that subscribers may want
        /// sampling.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusMove
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusMove -= evt);
                });

        /// <summary>
        /// This is the bubbling form of 648.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusOutOfRange
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusOutOfRange += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusOutOfRange -= evt);
                });

        /// <summary>
        /// This is the bubbling form of 657. It arrives only if no inner element handled the
        /// gesture.
        /// </summary>
        public IObservable<System.Windows.Input.StylusSystemGestureEventArgs> StylusSystemGesture
            => Observable.Create<System.Windows.Input.StylusSystemGestureEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusSystemGestureEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusSystemGesture += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusSystemGesture -= evt);
                });

        /// <summary>
        /// This is raised when the stylus lifts, after the tunneling form at 666.
        /// </summary>
        public IObservable<System.Windows.Input.StylusEventArgs> StylusUp
            => Observable.Create<System.Windows.Input.StylusEventArgs>(
                obs =>
                {
                    System.Windows.Input.StylusEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).StylusUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).StylusUp -= evt);
                });

        /// <summary>
        /// TextInput arrives only if PreviewTextInput was not marked handled and no inner text
        /// element consumed the input first.
        /// </summary>
        public IObservable<System.Windows.Input.TextCompositionEventArgs> TextInput
            => Observable.Create<System.Windows.Input.TextCompositionEventArgs>(
                obs =>
                {
                    System.Windows.Input.TextCompositionEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).TextInput += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).TextInput -= evt);
                });

        /// <summary>
        /// This is the bubbling touch-down event. An item that handles the contact keeps it from
        /// reaching this handler.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> TouchDown
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).TouchDown += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).TouchDown -= evt);
                });

        /// <summary>
        /// This is raised when a touch point moves onto the ListBox's boundary.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> TouchEnter
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).TouchEnter += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).TouchEnter -= evt);
                });

        /// <summary>
        /// This is raised when a touch point leaves the ListBox's boundary.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> TouchLeave
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).TouchLeave += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).TouchLeave -= evt);
                });

        /// <summary>
        /// This is the bubbling touch move. Filter by e.TouchDevice to follow a single finger.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> TouchMove
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).TouchMove += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).TouchMove -= evt);
                });

        /// <summary>
        /// This is the bubbling touch-up event and the end of a contact that began at 837.
        /// </summary>
        public IObservable<System.Windows.Input.TouchEventArgs> TouchUp
            => Observable.Create<System.Windows.Input.TouchEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Input.TouchEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.UIElement)_data).TouchUp += evt;
                    return Disposable.Create(() => ((System.Windows.UIElement)_data).TouchUp -= evt);
                });

        /// <summary>
        /// ContextMenu events are declared on FrameworkElement, so the cast changes from here on.
        /// This is raised once the menu has closed.
        /// </summary>
        public IObservable<ContextMenuEventArgs> ContextMenuClosing
        => Observable.Create<ContextMenuEventArgs>(
            obs =>
            {
                // ContextMenuEventHandler is unqualified here but resolves to the WPF Controls
                // delegate, because this code sits in that namespace.
                ContextMenuEventHandler evt = (sender, e) => obs.OnNext(e);
                ((System.Windows.FrameworkElement)_data).ContextMenuClosing += evt;
                return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).ContextMenuClosing -= evt);
            });

        /// <summary>
        /// Setting e.Handled to true inside OnNext stops the context menu from opening, because the
        /// check happens after the handler returns.
        /// </summary>
        public IObservable<ContextMenuEventArgs> ContextMenuOpening
        => Observable.Create<ContextMenuEventArgs>(
            obs =>
            {
                ContextMenuEventHandler evt = (sender, e) => obs.OnNext(e);
                ((System.Windows.FrameworkElement)_data).ContextMenuOpening += evt;
                return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).ContextMenuOpening -= evt);
            });

        /// <summary>
        /// This also emits when the DataContext changes only because an ancestor's value changed
        /// and the ListBox inherits it.
        /// </summary>
        public IObservable<System.Windows.DependencyPropertyChangedEventArgs> DataContextChanged
            => Observable.Create<System.Windows.DependencyPropertyChangedEventArgs>(
                obs =>
                {
                    System.Windows.DependencyPropertyChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).DataContextChanged += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).DataContextChanged -= evt);
                });

        /// <summary>
        /// Initialized fires once, when the element finishes initialization. A subscription made
        /// after _data.IsInitialized is true will not receive anything.
        /// </summary>
        public IObservable<System.EventArgs> Initialized
            => Observable.Create<System.EventArgs>(
                obs =>
                {
                    System.EventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).Initialized += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).Initialized -= evt);
                });

        /// <summary>
        /// Loaded can fire more than once if the ListBox is removed from the tree and added again,
        /// and the stream does not complete after the first value. Use Take(1) when only the first
        /// one matters.
        /// </summary>
        public IObservable<System.Windows.RoutedEventArgs> Loaded
            => Observable.Create<System.Windows.RoutedEventArgs>(
                obs =>
                {
                    System.Windows.RoutedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).Loaded += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).Loaded -= evt);
                });

        /// <summary>
        /// This bubbles up from items asking to be scrolled into view. Marking it handled stops the
        /// scroll.
        /// </summary>
        public IObservable<System.Windows.RequestBringIntoViewEventArgs> RequestBringIntoView
            => Observable.Create<System.Windows.RequestBringIntoViewEventArgs>(
                obs =>
                {
                    System.Windows.RequestBringIntoViewEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).RequestBringIntoView += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).RequestBringIntoView -= evt);
                });

        /// <summary>
        /// e.WidthChanged and e.HeightChanged tell which dimension moved. For example, a resize
        /// from 200x100 to 250x100 gives WidthChanged true, HeightChanged false and
        /// PreviousSize.Width 200.
        /// </summary>
        public IObservable<System.Windows.SizeChangedEventArgs> SizeChanged
            => Observable.Create<System.Windows.SizeChangedEventArgs>(
                obs =>
                {
                    System.Windows.SizeChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).SizeChanged += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).SizeChanged -= evt);
                });

        /// <summary>
        /// This emits only for bindings whose NotifyOnSourceUpdated is true, on the ListBox or on
        /// descendants whose event bubbles up.
        /// </summary>
        public IObservable<System.Windows.Data.DataTransferEventArgs> SourceUpdated
            => Observable.Create<System.Windows.Data.DataTransferEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Data.DataTransferEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).SourceUpdated += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).SourceUpdated -= evt);
                });

        /// <summary>
        /// This emits only for bindings with NotifyOnTargetUpdated set. e.Property names the target
        /// property that changed.
        /// </summary>
        public IObservable<System.Windows.Data.DataTransferEventArgs> TargetUpdated
            => Observable.Create<System.Windows.Data.DataTransferEventArgs>(
                obs =>
                {
                    System.EventHandler<System.Windows.Data.DataTransferEventArgs> evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).TargetUpdated += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).TargetUpdated -= evt);
                });

        /// <summary>
        /// This is raised just before the ListBox's tooltip closes.
        /// </summary>
        public IObservable<ToolTipEventArgs> ToolTipClosing
            => Observable.Create<ToolTipEventArgs>(
                obs =>
                {
                    ToolTipEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).ToolTipClosing += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).ToolTipClosing -= evt);
                });

        /// <summary>
        /// Setting e.Handled to true synchronously prevents the tooltip from being shown.
        /// </summary>
        public IObservable<ToolTipEventArgs> ToolTipOpening
            => Observable.Create<ToolTipEventArgs>(
                obs =>
                {
                    ToolTipEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).ToolTipOpening += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).ToolTipOpening -= evt);
                });

        /// <summary>
        /// This can fire more than once over the ListBox's lifetime, because Loaded can come again
        /// after an Unloaded.
        /// </summary>
        public IObservable<System.Windows.RoutedEventArgs> Unloaded
            => Observable.Create<System.Windows.RoutedEventArgs>(
                obs =>
                {
                    System.Windows.RoutedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.FrameworkElement)_data).Unloaded += evt;
                    return Disposable.Create(() => ((System.Windows.FrameworkElement)_data).Unloaded -= evt);
                });

        /// <summary>
        /// MouseDoubleClick is declared on Control, hence the different cast. Control raises it for
        /// double clicks anywhere inside the ListBox, including on items, so e.OriginalSource shows
        /// which element was hit.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> MouseDoubleClick
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    // The handler shape matches MouseDown, with e.ClickCount reflecting the double
                    // click that triggered the event.
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.Controls.Control)_data).MouseDoubleClick += evt;
                    return Disposable.Create(() => ((System.Windows.Controls.Control)_data).MouseDoubleClick -= evt);
                });

        /// <summary>
        /// This is the tunneling double-click event. It arrives before the bubbling
        /// MouseDoubleClick at 990.
        /// </summary>
        public IObservable<System.Windows.Input.MouseButtonEventArgs> PreviewMouseDoubleClick
            => Observable.Create<System.Windows.Input.MouseButtonEventArgs>(
                obs =>
                {
                    System.Windows.Input.MouseButtonEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.Controls.Control)_data).PreviewMouseDoubleClick += evt;
                    return Disposable.Create(() => ((System.Windows.Controls.Control)_data).PreviewMouseDoubleClick -= evt);
                });

        /// <summary>
        /// SelectionChanged is declared on Selector, hence the cast. It also bubbles from nested
        /// selectors such as a ComboBox inside an item template, so check e.OriginalSource against
        /// _data. Moving a single selection from item A to item B gives AddedItems [B] and
        /// RemovedItems [A].
        /// </summary>
        public IObservable<System.Windows.Controls.SelectionChangedEventArgs> SelectionChanged
            => Observable.Create<System.Windows.Controls.SelectionChangedEventArgs>(
                obs =>
                {
                    System.Windows.Controls.SelectionChangedEventHandler evt = (sender, e) => obs.OnNext(e);
                    ((System.Windows.Controls.Primitives.Selector)_data).SelectionChanged += evt;
                    // The removal uses the same Selector cast as the attachment, so the same event
                    // slot is addressed and the stored delegate is found.
                    return Disposable.Create(() => ((System.Windows.Controls.Primitives.Selector)_data).SelectionChanged -= evt);
                });

    }
}
