using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace System.Windows.Shapes
{
    /// <summary>
    /// Each property returns a cold sequence. Nothing is attached to the rectangle until Subscribe
    /// is called, and each subscription attaches its own handler. Two subscribers to the same
    /// property mean two handlers on the event.
    /// </summary>
    internal class RxRectangleEvents
    {
        private readonly Rectangle _data;

        /// <summary>
        /// The argument is not checked here. A null rectangle only fails later, when the first
        /// subscription tries to attach a handler.
        /// </summary>
        public RxRectangleEvents(Rectangle data)
        {
            _data = data;
        }

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>DragEnter</c> event.
        /// </summary>
        public IObservable<DragEventArgs> DragEnter =>
            Observable.Create<DragEventArgs>(obs =>
            {
                // While the handler is attached, the rectangle's event list holds the observer
                // alive. A subscription that is never disposed keeps the observer reachable for as
                // long as the rectangle lives.
                _data.DragEnter += Handler;
                // The disposable detaches exactly the delegate attached above, because Handler
                // captures this subscription's observer. Disposing one subscription leaves the
                // others attached. Rx runs the detach action only once, so a second Dispose does
                // nothing.
                return Disposable.Create(() => _data.DragEnter -= Handler);

                // A local function may be declared after the return because C# hoists it. It is
                // converted to a delegate for both += and -=, and the two removes match because
                // they wrap the same method with the same captured observer.
                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>DragLeave</c> event.
        /// </summary>
        public IObservable<DragEventArgs> DragLeave =>
            Observable.Create<DragEventArgs>(obs =>
            {
                _data.DragLeave += Handler;
                return Disposable.Create(() => _data.DragLeave -= Handler);

                // The event args are passed on as the same instance WPF raised, not a copy.
                // Setting Handled or Effects inside a subscriber changes what the drag source and
                // later handlers see.
                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>DragOver</c> event.
        /// </summary>
        public IObservable<DragEventArgs> DragOver =>
            Observable.Create<DragEventArgs>(obs =>
            {
                _data.DragOver += Handler;
                return Disposable.Create(() => _data.DragOver -= Handler);

                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>Drop</c> event.
        /// </summary>
        public IObservable<DragEventArgs> Drop =>
            Observable.Create<DragEventArgs>(obs =>
            {
                _data.Drop += Handler;
                return Disposable.Create(() => _data.Drop -= Handler);

                // OnNext runs synchronously inside the WPF event. An exception thrown by a
                // subscriber propagates back into WPF's event routing.
                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>FocusableChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> FocusableChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.FocusableChanged += Handler;
                return Disposable.Create(() => _data.FocusableChanged -= Handler);

                // FocusableChanged is a plain CLR event, not a routed one. The args carry OldValue
                // and NewValue as object and need casting.
                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>GiveFeedback</c> event.
        /// </summary>
        public IObservable<GiveFeedbackEventArgs> GiveFeedback =>
            Observable.Create<GiveFeedbackEventArgs>(obs =>
            {
                _data.GiveFeedback += Handler;
                return Disposable.Create(() => _data.GiveFeedback -= Handler);

                // Subscribers can set UseDefaultCursors and Handled on the shared args to change
                // the cursor shown during the drag.
                void Handler(object sender, GiveFeedbackEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>GotFocus</c> event.
        /// </summary>
        public IObservable<RoutedEventArgs> GotFocus =>
            Observable.Create<RoutedEventArgs>(obs =>
            {
                _data.GotFocus += Handler;
                return Disposable.Create(() => _data.GotFocus -= Handler);

                // GotFocus is a bubbling routed event, so it also fires when a child element gains
                // logical focus and the event bubbles up.
                void Handler(object sender, RoutedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>GotKeyboardFocus</c> event.
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> GotKeyboardFocus =>
            Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                _data.GotKeyboardFocus += Handler;
                return Disposable.Create(() => _data.GotKeyboardFocus -= Handler);

                void Handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>GotMouseCapture</c> event.
        /// </summary>
        public IObservable<MouseEventArgs> GotMouseCapture =>
            Observable.Create<MouseEventArgs>(obs =>
            {
                _data.GotMouseCapture += Handler;
                return Disposable.Create(() => _data.GotMouseCapture -= Handler);

                void Handler(object sender, MouseEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>GotStylusCapture</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> GotStylusCapture =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.GotStylusCapture += Handler;
                return Disposable.Create(() => _data.GotStylusCapture -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>GotTouchCapture</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> GotTouchCapture =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.GotTouchCapture += Handler;
                return Disposable.Create(() => _data.GotTouchCapture -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsEnabledChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsEnabledChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsEnabledChanged += Handler;
                return Disposable.Create(() => _data.IsEnabledChanged -= Handler);

                // IsEnabledChanged fires for inherited changes too, such as a parent being
                // disabled, not only when this element's own property is set.
                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsHitTestVisibleChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsHitTestVisibleChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsHitTestVisibleChanged += Handler;
                return Disposable.Create(() => _data.IsHitTestVisibleChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsKeyboardFocusedChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusedChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsKeyboardFocusedChanged += Handler;
                return Disposable.Create(() => _data.IsKeyboardFocusedChanged -= Handler);
                // The args carry boxed booleans in OldValue and NewValue.
                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsKeyboardFocusWithinChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusWithinChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsKeyboardFocusWithinChanged += Handler;
                return Disposable.Create(() => _data.IsKeyboardFocusWithinChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsMouseCapturedChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsMouseCapturedChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsMouseCapturedChanged += Handler;
                return Disposable.Create(() => _data.IsMouseCapturedChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsMouseCaptureWithinChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsMouseCaptureWithinChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsMouseCaptureWithinChanged += Handler;
                return Disposable.Create(() => _data.IsMouseCaptureWithinChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsMouseDirectlyOverChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsMouseDirectlyOverChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsMouseDirectlyOverChanged += Handler;
                return Disposable.Create(() => _data.IsMouseDirectlyOverChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsStylusCapturedChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsStylusCapturedChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsStylusCapturedChanged += Handler;
                return Disposable.Create(() => _data.IsStylusCapturedChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsStylusCaptureWithinChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsStylusCaptureWithinChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsStylusCaptureWithinChanged += Handler;
                return Disposable.Create(() => _data.IsStylusCaptureWithinChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsStylusDirectlyOverChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsStylusDirectlyOverChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsStylusDirectlyOverChanged += Handler;
                return Disposable.Create(() => _data.IsStylusDirectlyOverChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>IsVisibleChanged</c> event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsVisibleChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.IsVisibleChanged += Handler;
                return Disposable.Create(() => _data.IsVisibleChanged -= Handler);

                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>KeyDown</c> event.
        /// </summary>
        public IObservable<KeyEventArgs> KeyDown =>
            Observable.Create<KeyEventArgs>(obs =>
            {
                _data.KeyDown += Handler;
                return Disposable.Create(() => _data.KeyDown -= Handler);

                void Handler(object sender, KeyEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>KeyUp</c> event.
        /// </summary>
        public IObservable<KeyEventArgs> KeyUp =>
            Observable.Create<KeyEventArgs>(obs =>
            {
                _data.KeyUp += Handler;
                return Disposable.Create(() => _data.KeyUp -= Handler);

                void Handler(object sender, KeyEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>LayoutUpdated</c> event.
        /// </summary>
        public IObservable<EventArgs> LayoutUpdated =>
            Observable.Create<EventArgs>(obs =>
            {
                _data.LayoutUpdated += Handler;
                return Disposable.Create(() => _data.LayoutUpdated -= Handler);

                // LayoutUpdated is raised after any layout pass on the dispatcher, not only when
                // this rectangle's layout changes. The sender is not the rectangle, and
                // subscribers may see many events.
                void Handler(object sender, EventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>LostFocus</c> event.
        /// </summary>
        public IObservable<RoutedEventArgs> LostFocus =>
            Observable.Create<RoutedEventArgs>(obs =>
            {
                _data.LostFocus += Handler;
                return Disposable.Create(() => _data.LostFocus -= Handler);

                void Handler(object sender, RoutedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>LostKeyboardFocus</c> event.
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> LostKeyboardFocus =>
            Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                _data.LostKeyboardFocus += Handler;
                return Disposable.Create(() => _data.LostKeyboardFocus -= Handler);

                void Handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>LostMouseCapture</c> event.
        /// </summary>
        public IObservable<MouseEventArgs> LostMouseCapture =>
            Observable.Create<MouseEventArgs>(obs =>
            {
                _data.LostMouseCapture += Handler;
                return Disposable.Create(() => _data.LostMouseCapture -= Handler);

                void Handler(object sender, MouseEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>LostStylusCapture</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> LostStylusCapture =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.LostStylusCapture += Handler;
                return Disposable.Create(() => _data.LostStylusCapture -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>LostTouchCapture</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> LostTouchCapture =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.LostTouchCapture += Handler;
                return Disposable.Create(() => _data.LostTouchCapture -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ManipulationBoundaryFeedback event.
        /// </summary>
        public IObservable<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback =>
            Observable.Create<ManipulationBoundaryFeedbackEventArgs>(obs =>
            {
                _data.ManipulationBoundaryFeedback += Handler;
                return Disposable.Create(() => _data.ManipulationBoundaryFeedback -= Handler);

                // Setting Handled on these args suppresses the default window boundary feedback.
                void Handler(object sender, ManipulationBoundaryFeedbackEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ManipulationCompleted event.
        /// </summary>
        public IObservable<ManipulationCompletedEventArgs> ManipulationCompleted =>
            Observable.Create<ManipulationCompletedEventArgs>(obs =>
            {
                _data.ManipulationCompleted += Handler;
                return Disposable.Create(() => _data.ManipulationCompleted -= Handler);

                void Handler(object sender, ManipulationCompletedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ManipulationDelta event.
        /// </summary>
        public IObservable<ManipulationDeltaEventArgs> ManipulationDelta =>
            Observable.Create<ManipulationDeltaEventArgs>(obs =>
            {
                _data.ManipulationDelta += Handler;
                return Disposable.Create(() => _data.ManipulationDelta -= Handler);

                void Handler(object sender, ManipulationDeltaEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ManipulationInertiaStarting event.
        /// </summary>
        public IObservable<ManipulationInertiaStartingEventArgs> ManipulationInertiaStarting =>
            Observable.Create<ManipulationInertiaStartingEventArgs>(obs =>
            {
                _data.ManipulationInertiaStarting += Handler;
                return Disposable.Create(() => _data.ManipulationInertiaStarting -= Handler);

                // Inertia parameters must be set on these args during this callback for them to
                // take effect, so subscribers need to act synchronously.
                void Handler(object sender, ManipulationInertiaStartingEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ManipulationStarted event.
        /// </summary>
        public IObservable<ManipulationStartedEventArgs> ManipulationStarted =>
            Observable.Create<ManipulationStartedEventArgs>(obs =>
            {
                _data.ManipulationStarted += Handler;
                return Disposable.Create(() => _data.ManipulationStarted -= Handler);

                void Handler(object sender, ManipulationStartedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ManipulationStarting event.
        /// </summary>
        public IObservable<ManipulationStartingEventArgs> ManipulationStarting =>
            Observable.Create<ManipulationStartingEventArgs>(obs =>
            {
                _data.ManipulationStarting += Handler;
                return Disposable.Create(() => _data.ManipulationStarting -= Handler);

                // The manipulation container and mode are chosen from these args. Setting them in
                // a subscriber changes the manipulation that follows.
                void Handler(object sender, ManipulationStartingEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseDown</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseDown =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.MouseDown += Handler;
                return Disposable.Create(() => _data.MouseDown -= Handler);

                // MouseDown bubbles, so a button press on any descendant also arrives here unless
                // an earlier handler marks it handled.
                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseEnter</c> event.
        /// </summary>
        public IObservable<MouseEventArgs> MouseEnter =>
            Observable.Create<MouseEventArgs>(obs =>
            {
                _data.MouseEnter += Handler;
                return Disposable.Create(() => _data.MouseEnter -= Handler);

                void Handler(object sender, MouseEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseLeave</c> event.
        /// </summary>
        public IObservable<MouseEventArgs> MouseLeave =>
            Observable.Create<MouseEventArgs>(obs =>
            {
                _data.MouseLeave += Handler;
                return Disposable.Create(() => _data.MouseLeave -= Handler);

                void Handler(object sender, MouseEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseLeftButtonDown</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseLeftButtonDown =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.MouseLeftButtonDown += Handler;
                return Disposable.Create(() => _data.MouseLeftButtonDown -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseLeftButtonUp</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseLeftButtonUp =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.MouseLeftButtonUp += Handler;
                return Disposable.Create(() => _data.MouseLeftButtonUp -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseMove</c> event.
        /// </summary>
        public IObservable<MouseEventArgs> MouseMove =>
            Observable.Create<MouseEventArgs>(obs =>
            {
                _data.MouseMove += Handler;
                return Disposable.Create(() => _data.MouseMove -= Handler);

                void Handler(object sender, MouseEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseRightButtonDown</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseRightButtonDown =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.MouseRightButtonDown += Handler;
                return Disposable.Create(() => _data.MouseRightButtonDown -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseRightButtonUp</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseRightButtonUp =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.MouseRightButtonUp += Handler;
                return Disposable.Create(() => _data.MouseRightButtonUp -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseUp</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseUp =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.MouseUp += Handler;
                return Disposable.Create(() => _data.MouseUp -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>MouseWheel</c> event.
        /// </summary>
        public IObservable<MouseWheelEventArgs> MouseWheel =>
            Observable.Create<MouseWheelEventArgs>(obs =>
            {
                _data.MouseWheel += Handler;
                return Disposable.Create(() => _data.MouseWheel -= Handler);

                void Handler(object sender, MouseWheelEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewDragEnter</c> event.
        /// </summary>
        public IObservable<DragEventArgs> PreviewDragEnter =>
            Observable.Create<DragEventArgs>(obs =>
            {
                // Preview events tunnel from the root down before their bubbling counterparts are
                // raised. Marking one handled also stops the matching bubbling event.
                _data.PreviewDragEnter += Handler;
                return Disposable.Create(() => _data.PreviewDragEnter -= Handler);

                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewDragLeave</c> event.
        /// </summary>
        public IObservable<DragEventArgs> PreviewDragLeave =>
            Observable.Create<DragEventArgs>(obs =>
            {
                _data.PreviewDragLeave += Handler;
                return Disposable.Create(() => _data.PreviewDragLeave -= Handler);

                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewDragOver</c> event.
        /// </summary>
        public IObservable<DragEventArgs> PreviewDragOver =>
            Observable.Create<DragEventArgs>(obs =>
            {
                _data.PreviewDragOver += Handler;
                return Disposable.Create(() => _data.PreviewDragOver -= Handler);

                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewDrop</c> event.
        /// </summary>
        public IObservable<DragEventArgs> PreviewDrop =>
            Observable.Create<DragEventArgs>(obs =>
            {
                _data.PreviewDrop += Handler;
                return Disposable.Create(() => _data.PreviewDrop -= Handler);

                void Handler(object sender, DragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewGiveFeedback</c> event.
        /// </summary>
        public IObservable<GiveFeedbackEventArgs> PreviewGiveFeedback =>
            Observable.Create<GiveFeedbackEventArgs>(obs =>
            {
                _data.PreviewGiveFeedback += Handler;
                return Disposable.Create(() => _data.PreviewGiveFeedback -= Handler);

                void Handler(object sender, GiveFeedbackEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewGotKeyboardFocus</c> event.
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> PreviewGotKeyboardFocus =>
            Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                _data.PreviewGotKeyboardFocus += Handler;
                return Disposable.Create(() => _data.PreviewGotKeyboardFocus -= Handler);

                void Handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewKeyDown</c> event.
        /// </summary>
        public IObservable<KeyEventArgs> PreviewKeyDown =>
            Observable.Create<KeyEventArgs>(obs =>
            {
                _data.PreviewKeyDown += Handler;
                return Disposable.Create(() => _data.PreviewKeyDown -= Handler);

                void Handler(object sender, KeyEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewKeyUp</c> event.
        /// </summary>
        public IObservable<KeyEventArgs> PreviewKeyUp =>
            Observable.Create<KeyEventArgs>(obs =>
            {
                _data.PreviewKeyUp += Handler;
                return Disposable.Create(() => _data.PreviewKeyUp -= Handler);

                void Handler(object sender, KeyEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewLostKeyboardFocus</c> event.
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> PreviewLostKeyboardFocus =>
            Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                _data.PreviewLostKeyboardFocus += Handler;
                return Disposable.Create(() => _data.PreviewLostKeyboardFocus -= Handler);

                void Handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseDown</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseDown =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.PreviewMouseDown += Handler;
                return Disposable.Create(() => _data.PreviewMouseDown -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseLeftButtonDown</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonDown =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.PreviewMouseLeftButtonDown += Handler;
                return Disposable.Create(() => _data.PreviewMouseLeftButtonDown -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseLeftButtonUp</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonUp =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.PreviewMouseLeftButtonUp += Handler;
                return Disposable.Create(() => _data.PreviewMouseLeftButtonUp -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseMove</c> event.
        /// </summary>
        public IObservable<MouseEventArgs> PreviewMouseMove =>
            Observable.Create<MouseEventArgs>(obs =>
            {
                _data.PreviewMouseMove += Handler;
                return Disposable.Create(() => _data.PreviewMouseMove -= Handler);

                void Handler(object sender, MouseEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseRightButtonDown</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonDown =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.PreviewMouseRightButtonDown += Handler;
                return Disposable.Create(() => _data.PreviewMouseRightButtonDown -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseRightButtonUp</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonUp =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.PreviewMouseRightButtonUp += Handler;
                return Disposable.Create(() => _data.PreviewMouseRightButtonUp -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseUp</c> event.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseUp =>
            Observable.Create<MouseButtonEventArgs>(obs =>
            {
                _data.PreviewMouseUp += Handler;
                return Disposable.Create(() => _data.PreviewMouseUp -= Handler);

                void Handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewMouseWheel</c> event.
        /// </summary>
        public IObservable<MouseWheelEventArgs> PreviewMouseWheel =>
            Observable.Create<MouseWheelEventArgs>(obs =>
            {
                _data.PreviewMouseWheel += Handler;
                return Disposable.Create(() => _data.PreviewMouseWheel -= Handler);

                void Handler(object sender, MouseWheelEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewQueryContinueDrag</c> event.
        /// </summary>
        public IObservable<QueryContinueDragEventArgs> PreviewQueryContinueDrag =>
            Observable.Create<QueryContinueDragEventArgs>(obs =>
            {
                _data.PreviewQueryContinueDrag += Handler;
                return Disposable.Create(() => _data.PreviewQueryContinueDrag -= Handler);

                // Setting Action on these args can cancel or complete the drag before the bubbling
                // QueryContinueDrag is raised.
                void Handler(object sender, QueryContinueDragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusButtonDown</c> event.
        /// </summary>
        public IObservable<StylusButtonEventArgs> PreviewStylusButtonDown =>
            Observable.Create<StylusButtonEventArgs>(obs =>
            {
                _data.PreviewStylusButtonDown += Handler;
                return Disposable.Create(() => _data.PreviewStylusButtonDown -= Handler);

                void Handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusButtonUp</c> event.
        /// </summary>
        public IObservable<StylusButtonEventArgs> PreviewStylusButtonUp =>
            Observable.Create<StylusButtonEventArgs>(obs =>
            {
                _data.PreviewStylusButtonUp += Handler;
                return Disposable.Create(() => _data.PreviewStylusButtonUp -= Handler);

                void Handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusDown</c> event.
        /// </summary>
        public IObservable<StylusDownEventArgs> PreviewStylusDown =>
            Observable.Create<StylusDownEventArgs>(obs =>
            {
                _data.PreviewStylusDown += Handler;
                return Disposable.Create(() => _data.PreviewStylusDown -= Handler);

                void Handler(object sender, StylusDownEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusInAirMove</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusInAirMove =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.PreviewStylusInAirMove += Handler;
                return Disposable.Create(() => _data.PreviewStylusInAirMove -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusInRange</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusInRange =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.PreviewStylusInRange += Handler;
                return Disposable.Create(() => _data.PreviewStylusInRange -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusMove</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusMove =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.PreviewStylusMove += Handler;
                return Disposable.Create(() => _data.PreviewStylusMove -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusOutOfRange</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusOutOfRange =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.PreviewStylusOutOfRange += Handler;
                return Disposable.Create(() => _data.PreviewStylusOutOfRange -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusSystemGesture</c> event.
        /// </summary>
        public IObservable<StylusSystemGestureEventArgs> PreviewStylusSystemGesture =>
            Observable.Create<StylusSystemGestureEventArgs>(obs =>
            {
                _data.PreviewStylusSystemGesture += Handler;
                return Disposable.Create(() => _data.PreviewStylusSystemGesture -= Handler);

                void Handler(object sender, StylusSystemGestureEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewStylusUp</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusUp =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.PreviewStylusUp += Handler;
                return Disposable.Create(() => _data.PreviewStylusUp -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewTextInput</c> event.
        /// </summary>
        public IObservable<TextCompositionEventArgs> PreviewTextInput =>
            Observable.Create<TextCompositionEventArgs>(obs =>
            {
                _data.PreviewTextInput += Handler;
                return Disposable.Create(() => _data.PreviewTextInput -= Handler);

                // The composed text is available on the args. Handling it here keeps TextInput
                // from being raised.
                void Handler(object sender, TextCompositionEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewTouchDown</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> PreviewTouchDown =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.PreviewTouchDown += Handler;
                return Disposable.Create(() => _data.PreviewTouchDown -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewTouchMove</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> PreviewTouchMove =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.PreviewTouchMove += Handler;
                return Disposable.Create(() => _data.PreviewTouchMove -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>PreviewTouchUp</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> PreviewTouchUp =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.PreviewTouchUp += Handler;
                return Disposable.Create(() => _data.PreviewTouchUp -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>QueryContinueDrag</c> event.
        /// </summary>
        public IObservable<QueryContinueDragEventArgs> QueryContinueDrag =>
            Observable.Create<QueryContinueDragEventArgs>(obs =>
            {
                _data.QueryContinueDrag += Handler;
                return Disposable.Create(() => _data.QueryContinueDrag -= Handler);

                void Handler(object sender, QueryContinueDragEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>QueryCursor</c> event.
        /// </summary>
        public IObservable<QueryCursorEventArgs> QueryCursor =>
            Observable.Create<QueryCursorEventArgs>(obs =>
            {
                _data.QueryCursor += Handler;
                return Disposable.Create(() => _data.QueryCursor -= Handler);

                // A cursor set on these args together with Handled overrides the cursor for the
                // current position.
                void Handler(object sender, QueryCursorEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusButtonDown</c> event.
        /// </summary>
        public IObservable<StylusButtonEventArgs> StylusButtonDown =>
            Observable.Create<StylusButtonEventArgs>(obs =>
            {
                _data.StylusButtonDown += Handler;
                return Disposable.Create(() => _data.StylusButtonDown -= Handler);

                void Handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusButtonUp</c> event.
        /// </summary>
        public IObservable<StylusButtonEventArgs> StylusButtonUp =>
            Observable.Create<StylusButtonEventArgs>(obs =>
            {
                _data.StylusButtonUp += Handler;
                return Disposable.Create(() => _data.StylusButtonUp -= Handler);

                void Handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusDown</c> event.
        /// </summary>
        public IObservable<StylusDownEventArgs> StylusDown =>
            Observable.Create<StylusDownEventArgs>(obs =>
            {
                _data.StylusDown += Handler;
                return Disposable.Create(() => _data.StylusDown -= Handler);

                void Handler(object sender, StylusDownEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusEnter</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusEnter =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusEnter += Handler;
                return Disposable.Create(() => _data.StylusEnter -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusInAirMove</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusInAirMove =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusInAirMove += Handler;
                return Disposable.Create(() => _data.StylusInAirMove -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusInRange</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusInRange =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusInRange += Handler;
                return Disposable.Create(() => _data.StylusInRange -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusLeave</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusLeave =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusLeave += Handler;
                return Disposable.Create(() => _data.StylusLeave -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusMove</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusMove =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusMove += Handler;
                return Disposable.Create(() => _data.StylusMove -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusOutOfRange</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusOutOfRange =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusOutOfRange += Handler;
                return Disposable.Create(() => _data.StylusOutOfRange -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusSystemGesture</c> event.
        /// </summary>
        public IObservable<StylusSystemGestureEventArgs> StylusSystemGesture =>
            Observable.Create<StylusSystemGestureEventArgs>(obs =>
            {
                _data.StylusSystemGesture += Handler;
                return Disposable.Create(() => _data.StylusSystemGesture -= Handler);

                void Handler(object sender, StylusSystemGestureEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>StylusUp</c> event.
        /// </summary>
        public IObservable<StylusEventArgs> StylusUp =>
            Observable.Create<StylusEventArgs>(obs =>
            {
                _data.StylusUp += Handler;
                return Disposable.Create(() => _data.StylusUp -= Handler);

                void Handler(object sender, StylusEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>TextInput</c> event.
        /// </summary>
        public IObservable<TextCompositionEventArgs> TextInput =>
            Observable.Create<TextCompositionEventArgs>(obs =>
            {
                _data.TextInput += Handler;
                return Disposable.Create(() => _data.TextInput -= Handler);

                void Handler(object sender, TextCompositionEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>TouchDown</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> TouchDown =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.TouchDown += Handler;
                return Disposable.Create(() => _data.TouchDown -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>TouchEnter</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> TouchEnter =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.TouchEnter += Handler;
                return Disposable.Create(() => _data.TouchEnter -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>TouchLeave</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> TouchLeave =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.TouchLeave += Handler;
                return Disposable.Create(() => _data.TouchLeave -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>TouchMove</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> TouchMove =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.TouchMove += Handler;
                return Disposable.Create(() => _data.TouchMove -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        ///     Defines an observable sequence that surfaces the <c>TouchUp</c> event.
        /// </summary>
        public IObservable<TouchEventArgs> TouchUp =>
            Observable.Create<TouchEventArgs>(obs =>
            {
                _data.TouchUp += Handler;
                return Disposable.Create(() => _data.TouchUp -= Handler);

                void Handler(object sender, TouchEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ContextMenuClosing event.
        /// </summary>
        public IObservable<ContextMenuEventArgs> ContextMenuClosing =>
            Observable.Create<ContextMenuEventArgs>(obs =>
            {
                _data.ContextMenuClosing += Handler;
                return Disposable.Create(() => _data.ContextMenuClosing -= Handler);
                // Handled set on these args stops the context menu from opening or closing as
                // requested.
                void Handler(object sender, ContextMenuEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ContextMenuOpening event.
        /// </summary>
        public IObservable<ContextMenuEventArgs> ContextMenuOpening =>
            Observable.Create<ContextMenuEventArgs>(obs =>
            {
                _data.ContextMenuOpening += Handler;
                return Disposable.Create(() => _data.ContextMenuOpening -= Handler);
                void Handler(object sender, ContextMenuEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the DataContextChanged event.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> DataContextChanged =>
            Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                _data.DataContextChanged += Handler;
                return Disposable.Create(() => _data.DataContextChanged -= Handler);
                // DataContextChanged is a CLR event that also fires when the data context is
                // inherited from a parent.
                void Handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the Initialized event.
        /// </summary>
        public IObservable<EventArgs> Initialized =>
            Observable.Create<EventArgs>(obs =>
            {
                _data.Initialized += Handler;
                return Disposable.Create(() => _data.Initialized -= Handler);
                // Initialized may already have fired before subscription. A late subscriber
                // receives nothing and is not replayed.
                void Handler(object sender, EventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the Loaded event.
        /// </summary>
        public IObservable<RoutedEventArgs> Loaded =>
            Observable.Create<RoutedEventArgs>(obs =>
            {
                _data.Loaded += Handler;
                return Disposable.Create(() => _data.Loaded -= Handler);
                // Loaded can fire more than once if the rectangle is removed from the tree and
                // added again, and the same holds for Unloaded.
                void Handler(object sender, RoutedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the RequestBringIntoView event.
        /// </summary>
        public IObservable<RequestBringIntoViewEventArgs> RequestBringIntoView =>
            Observable.Create<RequestBringIntoViewEventArgs>(obs =>
            {
                _data.RequestBringIntoView += Handler;
                return Disposable.Create(() => _data.RequestBringIntoView -= Handler);
                // Setting Handled here stops ancestors such as ScrollViewer from scrolling the
                // rectangle into view.
                void Handler(object sender, RequestBringIntoViewEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the SizeChanged event.
        /// </summary>
        public IObservable<SizeChangedEventArgs> SizeChanged =>
            Observable.Create<SizeChangedEventArgs>(obs =>
            {
                _data.SizeChanged += Handler;
                return Disposable.Create(() => _data.SizeChanged -= Handler);
                void Handler(object sender, SizeChangedEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the SourceUpdated event.
        /// </summary>
        public IObservable<DataTransferEventArgs> SourceUpdated =>
            Observable.Create<DataTransferEventArgs>(obs =>
            {
                _data.SourceUpdated += Handler;
                return Disposable.Create(() => _data.SourceUpdated -= Handler);
                // SourceUpdated and TargetUpdated are only raised for bindings that set
                // NotifyOnSourceUpdated or NotifyOnTargetUpdated.
                void Handler(object sender, DataTransferEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the TargetUpdated event.
        /// </summary>
        public IObservable<DataTransferEventArgs> TargetUpdated =>
            Observable.Create<DataTransferEventArgs>(obs =>
            {
                _data.TargetUpdated += Handler;
                return Disposable.Create(() => _data.TargetUpdated -= Handler);
                void Handler(object sender, DataTransferEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ToolTipClosing event.
        /// </summary>
        public IObservable<ToolTipEventArgs> ToolTipClosing =>
            Observable.Create<ToolTipEventArgs>(obs =>
            {
                _data.ToolTipClosing += Handler;
                return Disposable.Create(() => _data.ToolTipClosing -= Handler);
                // Setting Handled in ToolTipOpening cancels showing the tooltip.
                void Handler(object sender, ToolTipEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the ToolTipOpening event.
        /// </summary>
        public IObservable<ToolTipEventArgs> ToolTipOpening =>
            Observable.Create<ToolTipEventArgs>(obs =>
            {
                _data.ToolTipOpening += Handler;
                return Disposable.Create(() => _data.ToolTipOpening -= Handler);
                void Handler(object sender, ToolTipEventArgs e) => obs.OnNext(e);
            });

        /// <summary>
        /// Defines an observable sequence that surfaces the Unloaded event.
        /// </summary>
        public IObservable<RoutedEventArgs> Unloaded =>
            Observable.Create<RoutedEventArgs>(obs =>
            {
                _data.Unloaded += Handler;
                return Disposable.Create(() => _data.Unloaded -= Handler);
                // Unloaded does not dispose the subscription. The handler stays attached until the
                // subscriber disposes it.
                void Handler(object sender, RoutedEventArgs e) => obs.OnNext(e);
            });
    }
}
