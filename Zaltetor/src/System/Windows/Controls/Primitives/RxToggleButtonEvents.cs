/*
 * Exposes the events of one WPF ToggleButton as Rx observable sequences, one property per event.
 * Each getter returns a cold sequence built with Observable.Create: nothing is attached to the
 * button until Subscribe runs, and each Subscribe then adds one handler for that subscriber alone.
 * The handler passes only the event args to OnNext and drops the sender, and disposing the
 * subscription removes that same handler. The only way a sequence ends is disposal, because no
 * path calls OnCompleted or OnError, so callers own the subscription lifetime. The single shared
 * state is the button reference set in the constructor.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace System.Windows.Controls.Primitives;

/// <summary>
/// Holds no subscription list or cache. Two subscribers to one property, or two reads of it,
/// produce two independent handlers on the button, and disposing one leaves the other attached and
/// delivering.
/// </summary>
internal class RxToggleButtonEvents
{
    /// <summary>
    /// The target of every attach and detach. Being readonly, it cannot change between a Subscribe
    /// and its Dispose, so the -= always runs against the same button the += used.
    /// </summary>
    private readonly ToggleButton _data;
    /// <summary>
    /// Stores the reference without a null check. A null button is not caught here; it throws a
    /// NullReferenceException at the first Subscribe on any property, since that is where the field
    /// is first dereferenced.
    /// </summary>
    public RxToggleButtonEvents(ToggleButton data) { this._data = data; }

    /// <summary>
    /// Drag entering the button. OnNext runs inside the WPF handler, so a subscriber that sets
    /// e.Effects or e.Handled does so before routing continues, and later handlers and the drag
    /// source see the change.
    /// </summary>
    public IObservable<DragEventArgs> DragEnter
    {
        // Observable.Create defers this lambda until Subscribe. Reading the property only
        // allocates the observable, so a result that is never subscribed leaves the button
        // untouched.
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            // The delegate is kept in a local so the dispose action can pass the exact same
            // instance to -=. A new lambda written inside the dispose action would not match, and
            // the original handler would stay attached.
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            // Attaching happens synchronously inside Subscribe. Events raised after Subscribe
            // returns are delivered; events raised before are not replayed to the new subscriber.
            _data.DragEnter += handler;
            // Rx's Disposable.Create runs its action at most once, so disposing twice detaches
            // once. Until it runs, the button's handler list keeps the closure, and through it the
            // observer, reachable.
            return Disposable.Create(() => _data.DragEnter -= handler);
        }); }
    }

    /// <summary>
    /// Separate cold sequence from DragEnter. Pairing enter and leave, for example to track whether
    /// a drag is over the button, needs a combining operator such as Merge on the subscriber side.
    /// </summary>
    public IObservable<DragEventArgs> DragLeave
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.DragLeave += handler;
            return Disposable.Create(() => _data.DragLeave -= handler);
        }); }
    }

    /// <summary>
    /// WPF raises DragOver repeatedly while a drag moves across the button, so a subscriber
    /// receives a high rate of OnNext calls on the raising thread and heavy work there slows the
    /// drag.
    /// </summary>
    public IObservable<DragEventArgs> DragOver
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.DragOver += handler;
            return Disposable.Create(() => _data.DragOver -= handler);
        }); }
    }

    /// <summary>
    /// Values are the live DragEventArgs instance, not a copy. Setting e.Effects counts only when
    /// done synchronously in OnNext; after an operator such as ObserveOn moves delivery, the drop
    /// handler has already returned.
    /// </summary>
    public IObservable<DragEventArgs> Drop
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.Drop += handler;
            return Disposable.Create(() => _data.Drop -= handler);
        }); }
    }

    /// <summary>
    /// A property-change notification rather than a routed event.
    /// DependencyPropertyChangedEventArgs is a struct, so each OnNext gets a copy holding OldValue
    /// and NewValue, and there is no Handled flag to set.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> FocusableChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.FocusableChanged += handler;
            return Disposable.Create(() => _data.FocusableChanged -= handler);
        }); }
    }

    /// <summary>
    /// Raised on the drag source, so values arrive only while the button itself started a drag. A
    /// subscriber may set e.UseDefaultCursors or e.Handled, but only synchronously inside OnNext.
    /// </summary>
    public IObservable<GiveFeedbackEventArgs> GiveFeedback
    {
        get { return Observable.Create<GiveFeedbackEventArgs>((IObserver<GiveFeedbackEventArgs> obs) =>
        {
            GiveFeedbackEventHandler handler = (object sender, GiveFeedbackEventArgs e) => obs.OnNext(e);
            _data.GiveFeedback += handler;
            return Disposable.Create(() => _data.GiveFeedback -= handler);
        }); }
    }

    /// <summary>
    /// Plain RoutedEventArgs. With the sender dropped, e.Source and e.OriginalSource are the way to
    /// tell whether the button or an element inside its template got focus.
    /// </summary>
    public IObservable<RoutedEventArgs> GotFocus
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            _data.GotFocus += handler;
            return Disposable.Create(() => _data.GotFocus -= handler);
        }); }
    }

    /// <summary>
    /// KeyboardFocusChangedEventArgs carries OldFocus and NewFocus, which tell a subscriber where
    /// keyboard focus came from and went to even though the sender is discarded.
    /// </summary>
    public IObservable<KeyboardFocusChangedEventArgs> GotKeyboardFocus
    {
        get { return Observable.Create<KeyboardFocusChangedEventArgs>((IObserver<KeyboardFocusChangedEventArgs> obs) =>
        {
            KeyboardFocusChangedEventHandler handler = (object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            _data.GotKeyboardFocus += handler;
            return Disposable.Create(() => _data.GotKeyboardFocus -= handler);
        }); }
    }

    /// <summary>
    /// MouseEventArgs allows e.GetPosition relative to any element, but the position reflects the
    /// moment of the call, so it should be read within OnNext.
    /// </summary>
    public IObservable<MouseEventArgs> GotMouseCapture
    {
        get { return Observable.Create<MouseEventArgs>((IObserver<MouseEventArgs> obs) =>
        {
            MouseEventHandler handler = (object sender, MouseEventArgs e) => obs.OnNext(e);
            _data.GotMouseCapture += handler;
            return Disposable.Create(() => _data.GotMouseCapture -= handler);
        }); }
    }

    /// <summary>
    /// Stylus counterpart of GotMouseCapture; e.StylusDevice identifies which pen took capture.
    /// </summary>
    public IObservable<StylusEventArgs> GotStylusCapture
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.GotStylusCapture += handler;
            return Disposable.Create(() => _data.GotStylusCapture -= handler);
        }); }
    }

    /// <summary>
    /// Touch events are typed as the generic EventHandler&lt;TouchEventArgs&gt;, so the local is
    /// declared with that type for both += and -= to compile against the event.
    /// </summary>
    public IObservable<TouchEventArgs> GotTouchCapture
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.GotTouchCapture += handler;
            return Disposable.Create(() => _data.GotTouchCapture -= handler);
        }); }
    }

    /// <summary>
    /// NewValue and OldValue arrive as object holding boxed bools; a subscriber casts them to bool
    /// before use.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsEnabledChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsEnabledChanged += handler;
            return Disposable.Create(() => _data.IsEnabledChanged -= handler);
        }); }
    }

    /// <summary>
    /// Nothing is emitted at subscribe time, so a subscriber needing the current IsHitTestVisible
    /// value reads it from the button itself, then applies the changes that follow.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsHitTestVisibleChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsHitTestVisibleChanged += handler;
            return Disposable.Create(() => _data.IsHitTestVisibleChanged -= handler);
        }); }
    }

    /// <summary>
    /// Reports keyboard focus on the button itself only; focus on an element inside its template
    /// does not change this property.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusedChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsKeyboardFocusedChanged += handler;
            return Disposable.Create(() => _data.IsKeyboardFocusedChanged -= handler);
        }); }
    }

    /// <summary>
    /// Fires when focus enters or leaves the button's subtree. Focus moving between two of its
    /// descendants leaves the value true, so no value is emitted for that move.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusWithinChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsKeyboardFocusWithinChanged += handler;
            return Disposable.Create(() => _data.IsKeyboardFocusWithinChanged -= handler);
        }); }
    }

    /// <summary>
    /// Emits only the boolean transition of mouse capture; GotMouseCapture and LostMouseCapture
    /// give the MouseEventArgs for the same moments.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsMouseCapturedChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsMouseCapturedChanged += handler;
            return Disposable.Create(() => _data.IsMouseCapturedChanged -= handler);
        }); }
    }

    /// <summary>
    /// Covers capture by the button or by any descendant, so it can change while IsMouseCaptured
    /// stays false.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsMouseCaptureWithinChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsMouseCaptureWithinChanged += handler;
            return Disposable.Create(() => _data.IsMouseCaptureWithinChanged -= handler);
        }); }
    }

    /// <summary>
    /// Changes as the pointer moves onto or off the button's own hit area, not that of its
    /// children.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsMouseDirectlyOverChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsMouseDirectlyOverChanged += handler;
            return Disposable.Create(() => _data.IsMouseDirectlyOverChanged -= handler);
        }); }
    }

    /// <summary>
    /// Boolean transition of stylus capture on the button itself.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsStylusCapturedChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsStylusCapturedChanged += handler;
            return Disposable.Create(() => _data.IsStylusCapturedChanged -= handler);
        }); }
    }

    /// <summary>
    /// Stylus capture anywhere within the button's subtree.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsStylusCaptureWithinChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsStylusCaptureWithinChanged += handler;
            return Disposable.Create(() => _data.IsStylusCaptureWithinChanged -= handler);
        }); }
    }

    /// <summary>
    /// Stylus hovering directly over the button rather than a child element.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsStylusDirectlyOverChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsStylusDirectlyOverChanged += handler;
            return Disposable.Create(() => _data.IsStylusDirectlyOverChanged -= handler);
        }); }
    }

    /// <summary>
    /// IsVisible also depends on ancestors being visible, so this emits when a parent is hidden or
    /// shown even if the button's own Visibility did not change.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> IsVisibleChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.IsVisibleChanged += handler;
            return Disposable.Create(() => _data.IsVisibleChanged -= handler);
        }); }
    }

    /// <summary>
    /// Bubbles up from the focused element, so it arrives when the button or something inside it
    /// has keyboard focus. e.Key gives the key; setting e.Handled synchronously stops later
    /// bubbling handlers.
    /// </summary>
    public IObservable<KeyEventArgs> KeyDown
    {
        get { return Observable.Create<KeyEventArgs>((IObserver<KeyEventArgs> obs) =>
        {
            KeyEventHandler handler = (object sender, KeyEventArgs e) => obs.OnNext(e);
            _data.KeyDown += handler;
            return Disposable.Create(() => _data.KeyDown -= handler);
        }); }
    }

    /// <summary>
    /// Key release; values carry the same KeyEventArgs shape as KeyDown, with e.IsUp true.
    /// </summary>
    public IObservable<KeyEventArgs> KeyUp
    {
        get { return Observable.Create<KeyEventArgs>((IObserver<KeyEventArgs> obs) =>
        {
            KeyEventHandler handler = (object sender, KeyEventArgs e) => obs.OnNext(e);
            _data.KeyUp += handler;
            return Disposable.Create(() => _data.KeyUp -= handler);
        }); }
    }

    /// <summary>
    /// Non-generic EventHandler, and EventArgs holds no data, so each value is only a tick that a
    /// layout pass happened.
    /// </summary>
    public IObservable<EventArgs> LayoutUpdated
    {
        get { return Observable.Create<EventArgs>((IObserver<EventArgs> obs) =>
        {
            EventHandler handler = (object sender, EventArgs e) => obs.OnNext(e);
            _data.LayoutUpdated += handler;
            return Disposable.Create(() => _data.LayoutUpdated -= handler);
        }); }
    }

    /// <summary>
    /// Logical focus loss; pairs with GotFocus, again with only the args reaching the subscriber.
    /// </summary>
    public IObservable<RoutedEventArgs> LostFocus
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            _data.LostFocus += handler;
            return Disposable.Create(() => _data.LostFocus -= handler);
        }); }
    }

    /// <summary>
    /// e.NewFocus tells where keyboard focus went when it left the button.
    /// </summary>
    public IObservable<KeyboardFocusChangedEventArgs> LostKeyboardFocus
    {
        get { return Observable.Create<KeyboardFocusChangedEventArgs>((IObserver<KeyboardFocusChangedEventArgs> obs) =>
        {
            KeyboardFocusChangedEventHandler handler = (object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            _data.LostKeyboardFocus += handler;
            return Disposable.Create(() => _data.LostKeyboardFocus -= handler);
        }); }
    }

    /// <summary>
    /// Mouse capture released from the button.
    /// </summary>
    public IObservable<MouseEventArgs> LostMouseCapture
    {
        get { return Observable.Create<MouseEventArgs>((IObserver<MouseEventArgs> obs) =>
        {
            MouseEventHandler handler = (object sender, MouseEventArgs e) => obs.OnNext(e);
            _data.LostMouseCapture += handler;
            return Disposable.Create(() => _data.LostMouseCapture -= handler);
        }); }
    }

    /// <summary>
    /// Stylus capture released from the button.
    /// </summary>
    public IObservable<StylusEventArgs> LostStylusCapture
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.LostStylusCapture += handler;
            return Disposable.Create(() => _data.LostStylusCapture -= handler);
        }); }
    }

    /// <summary>
    /// Touch capture released; e.TouchDevice identifies which contact lost capture.
    /// </summary>
    public IObservable<TouchEventArgs> LostTouchCapture
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.LostTouchCapture += handler;
            return Disposable.Create(() => _data.LostTouchCapture -= handler);
        }); }
    }

    /// <summary>
    /// Manipulation events come only when manipulation is enabled on the button. This one reports
    /// the manipulation hitting a boundary; e.BoundaryFeedback describes the overshoot.
    /// </summary>
    public IObservable<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback
    {
        get { return Observable.Create<ManipulationBoundaryFeedbackEventArgs>((IObserver<ManipulationBoundaryFeedbackEventArgs> obs) =>
        {
            EventHandler<ManipulationBoundaryFeedbackEventArgs> handler = (object sender, ManipulationBoundaryFeedbackEventArgs e) => obs.OnNext(e);
            _data.ManipulationBoundaryFeedback += handler;
            return Disposable.Create(() => _data.ManipulationBoundaryFeedback -= handler);
        }); }
    }

    /// <summary>
    /// Final manipulation event; e.TotalManipulation holds the accumulated transform.
    /// </summary>
    public IObservable<ManipulationCompletedEventArgs> ManipulationCompleted
    {
        get { return Observable.Create<ManipulationCompletedEventArgs>((IObserver<ManipulationCompletedEventArgs> obs) =>
        {
            EventHandler<ManipulationCompletedEventArgs> handler = (object sender, ManipulationCompletedEventArgs e) => obs.OnNext(e);
            _data.ManipulationCompleted += handler;
            return Disposable.Create(() => _data.ManipulationCompleted -= handler);
        }); }
    }

    /// <summary>
    /// Raised for each manipulation step; e.DeltaManipulation holds the change since the previous
    /// one, so summing values reconstructs the total.
    /// </summary>
    public IObservable<ManipulationDeltaEventArgs> ManipulationDelta
    {
        get { return Observable.Create<ManipulationDeltaEventArgs>((IObserver<ManipulationDeltaEventArgs> obs) =>
        {
            EventHandler<ManipulationDeltaEventArgs> handler = (object sender, ManipulationDeltaEventArgs e) => obs.OnNext(e);
            _data.ManipulationDelta += handler;
            return Disposable.Create(() => _data.ManipulationDelta -= handler);
        }); }
    }

    /// <summary>
    /// A subscriber can set deceleration on e, but only synchronously inside OnNext before inertia
    /// begins.
    /// </summary>
    public IObservable<ManipulationInertiaStartingEventArgs> ManipulationInertiaStarting
    {
        get { return Observable.Create<ManipulationInertiaStartingEventArgs>((IObserver<ManipulationInertiaStartingEventArgs> obs) =>
        {
            EventHandler<ManipulationInertiaStartingEventArgs> handler = (object sender, ManipulationInertiaStartingEventArgs e) => obs.OnNext(e);
            _data.ManipulationInertiaStarting += handler;
            return Disposable.Create(() => _data.ManipulationInertiaStarting -= handler);
        }); }
    }

    /// <summary>
    /// Manipulation has begun; e.ManipulationOrigin is the starting point.
    /// </summary>
    public IObservable<ManipulationStartedEventArgs> ManipulationStarted
    {
        get { return Observable.Create<ManipulationStartedEventArgs>((IObserver<ManipulationStartedEventArgs> obs) =>
        {
            EventHandler<ManipulationStartedEventArgs> handler = (object sender, ManipulationStartedEventArgs e) => obs.OnNext(e);
            _data.ManipulationStarted += handler;
            return Disposable.Create(() => _data.ManipulationStarted -= handler);
        }); }
    }

    /// <summary>
    /// Raised before ManipulationStarted; setting e.ManipulationContainer here changes the
    /// coordinate space of the later events, which again needs a synchronous subscriber.
    /// </summary>
    public IObservable<ManipulationStartingEventArgs> ManipulationStarting
    {
        get { return Observable.Create<ManipulationStartingEventArgs>((IObserver<ManipulationStartingEventArgs> obs) =>
        {
            EventHandler<ManipulationStartingEventArgs> handler = (object sender, ManipulationStartingEventArgs e) => obs.OnNext(e);
            _data.ManipulationStarting += handler;
            return Disposable.Create(() => _data.ManipulationStarting -= handler);
        }); }
    }

    /// <summary>
    /// Any mouse button pressed; e.ChangedButton tells which one.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseDown
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseDown += handler;
            return Disposable.Create(() => _data.MouseDown -= handler);
        }); }
    }

    /// <summary>
    /// Direct event, not bubbled from children, so it fires once as the pointer enters the button's
    /// bounds.
    /// </summary>
    public IObservable<MouseEventArgs> MouseEnter
    {
        get { return Observable.Create<MouseEventArgs>((IObserver<MouseEventArgs> obs) =>
        {
            MouseEventHandler handler = (object sender, MouseEventArgs e) => obs.OnNext(e);
            _data.MouseEnter += handler;
            return Disposable.Create(() => _data.MouseEnter -= handler);
        }); }
    }

    /// <summary>
    /// Leaving counterpart of MouseEnter, also raised directly on the button.
    /// </summary>
    public IObservable<MouseEventArgs> MouseLeave
    {
        get { return Observable.Create<MouseEventArgs>((IObserver<MouseEventArgs> obs) =>
        {
            MouseEventHandler handler = (object sender, MouseEventArgs e) => obs.OnNext(e);
            _data.MouseLeave += handler;
            return Disposable.Create(() => _data.MouseLeave -= handler);
        }); }
    }

    /// <summary>
    /// Left button only. ButtonBase handles this internally for clicking, so a subscriber here may
    /// see few or no values because the event is already marked handled.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseLeftButtonDown
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseLeftButtonDown += handler;
            return Disposable.Create(() => _data.MouseLeftButtonDown -= handler);
        }); }
    }

    /// <summary>
    /// Left button release, subject to the same handling by ButtonBase as the press.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseLeftButtonUp
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseLeftButtonUp += handler;
            return Disposable.Create(() => _data.MouseLeftButtonUp -= handler);
        }); }
    }

    /// <summary>
    /// High-frequency pointer movement; e.GetPosition gives the location relative to a chosen
    /// element.
    /// </summary>
    public IObservable<MouseEventArgs> MouseMove
    {
        get { return Observable.Create<MouseEventArgs>((IObserver<MouseEventArgs> obs) =>
        {
            MouseEventHandler handler = (object sender, MouseEventArgs e) => obs.OnNext(e);
            _data.MouseMove += handler;
            return Disposable.Create(() => _data.MouseMove -= handler);
        }); }
    }

    /// <summary>
    /// Right button press; e.ClickCount counts repeated presses.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseRightButtonDown
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseRightButtonDown += handler;
            return Disposable.Create(() => _data.MouseRightButtonDown -= handler);
        }); }
    }

    /// <summary>
    /// Right button release.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseRightButtonUp
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseRightButtonUp += handler;
            return Disposable.Create(() => _data.MouseRightButtonUp -= handler);
        }); }
    }

    /// <summary>
    /// Any mouse button released.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseUp
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseUp += handler;
            return Disposable.Create(() => _data.MouseUp -= handler);
        }); }
    }

    /// <summary>
    /// e.Delta is the signed wheel rotation; positive and negative values mean opposite directions.
    /// </summary>
    public IObservable<MouseWheelEventArgs> MouseWheel
    {
        get { return Observable.Create<MouseWheelEventArgs>((IObserver<MouseWheelEventArgs> obs) =>
        {
            MouseWheelEventHandler handler = (object sender, MouseWheelEventArgs e) => obs.OnNext(e);
            _data.MouseWheel += handler;
            return Disposable.Create(() => _data.MouseWheel -= handler);
        }); }
    }

    /// <summary>
    /// Preview events tunnel from the root down before their bubbling pair. The pair shares one
    /// args instance, so setting e.Handled here stops the bubbling DragEnter for ordinary handlers,
    /// including the one that feeds the DragEnter sequence.
    /// </summary>
    public IObservable<DragEventArgs> PreviewDragEnter
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.PreviewDragEnter += handler;
            return Disposable.Create(() => _data.PreviewDragEnter -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling form of DragLeave, raised before it.
    /// </summary>
    public IObservable<DragEventArgs> PreviewDragLeave
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.PreviewDragLeave += handler;
            return Disposable.Create(() => _data.PreviewDragLeave -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling form of DragOver, raised just as often during a drag.
    /// </summary>
    public IObservable<DragEventArgs> PreviewDragOver
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.PreviewDragOver += handler;
            return Disposable.Create(() => _data.PreviewDragOver -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling form of Drop; e.Effects set here is seen by the later Drop handlers.
    /// </summary>
    public IObservable<DragEventArgs> PreviewDrop
    {
        get { return Observable.Create<DragEventArgs>((IObserver<DragEventArgs> obs) =>
        {
            DragEventHandler handler = (object sender, DragEventArgs e) => obs.OnNext(e);
            _data.PreviewDrop += handler;
            return Disposable.Create(() => _data.PreviewDrop -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling form of GiveFeedback, raised on the drag source.
    /// </summary>
    public IObservable<GiveFeedbackEventArgs> PreviewGiveFeedback
    {
        get { return Observable.Create<GiveFeedbackEventArgs>((IObserver<GiveFeedbackEventArgs> obs) =>
        {
            GiveFeedbackEventHandler handler = (object sender, GiveFeedbackEventArgs e) => obs.OnNext(e);
            _data.PreviewGiveFeedback += handler;
            return Disposable.Create(() => _data.PreviewGiveFeedback -= handler);
        }); }
    }

    /// <summary>
    /// Raised before focus moves; setting e.Handled synchronously prevents the button from taking
    /// keyboard focus.
    /// </summary>
    public IObservable<KeyboardFocusChangedEventArgs> PreviewGotKeyboardFocus
    {
        get { return Observable.Create<KeyboardFocusChangedEventArgs>((IObserver<KeyboardFocusChangedEventArgs> obs) =>
        {
            KeyboardFocusChangedEventHandler handler = (object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            _data.PreviewGotKeyboardFocus += handler;
            return Disposable.Create(() => _data.PreviewGotKeyboardFocus -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling key press, seen before KeyDown; marking it handled keeps it from reaching KeyDown
    /// subscribers.
    /// </summary>
    public IObservable<KeyEventArgs> PreviewKeyDown
    {
        get { return Observable.Create<KeyEventArgs>((IObserver<KeyEventArgs> obs) =>
        {
            KeyEventHandler handler = (object sender, KeyEventArgs e) => obs.OnNext(e);
            _data.PreviewKeyDown += handler;
            return Disposable.Create(() => _data.PreviewKeyDown -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling key release, seen before KeyUp.
    /// </summary>
    public IObservable<KeyEventArgs> PreviewKeyUp
    {
        get { return Observable.Create<KeyEventArgs>((IObserver<KeyEventArgs> obs) =>
        {
            KeyEventHandler handler = (object sender, KeyEventArgs e) => obs.OnNext(e);
            _data.PreviewKeyUp += handler;
            return Disposable.Create(() => _data.PreviewKeyUp -= handler);
        }); }
    }

    /// <summary>
    /// Raised before focus leaves; setting e.Handled keeps keyboard focus on the button.
    /// </summary>
    public IObservable<KeyboardFocusChangedEventArgs> PreviewLostKeyboardFocus
    {
        get { return Observable.Create<KeyboardFocusChangedEventArgs>((IObserver<KeyboardFocusChangedEventArgs> obs) =>
        {
            KeyboardFocusChangedEventHandler handler = (object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);
            _data.PreviewLostKeyboardFocus += handler;
            return Disposable.Create(() => _data.PreviewLostKeyboardFocus -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling mouse press, raised before MouseDown and before ButtonBase marks the press
    /// handled, so it reaches subscribers even where the bubbling form may not.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseDown
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseDown += handler;
            return Disposable.Create(() => _data.PreviewMouseDown -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling left press, seen before the button's own click handling.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonDown
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseLeftButtonDown += handler;
            return Disposable.Create(() => _data.PreviewMouseLeftButtonDown -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling left release.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonUp
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseLeftButtonUp += handler;
            return Disposable.Create(() => _data.PreviewMouseLeftButtonUp -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling pointer movement, as frequent as MouseMove.
    /// </summary>
    public IObservable<MouseEventArgs> PreviewMouseMove
    {
        get { return Observable.Create<MouseEventArgs>((IObserver<MouseEventArgs> obs) =>
        {
            MouseEventHandler handler = (object sender, MouseEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseMove += handler;
            return Disposable.Create(() => _data.PreviewMouseMove -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling right press.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonDown
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseRightButtonDown += handler;
            return Disposable.Create(() => _data.PreviewMouseRightButtonDown -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling right release.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonUp
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseRightButtonUp += handler;
            return Disposable.Create(() => _data.PreviewMouseRightButtonUp -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling release of any mouse button.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseUp
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseUp += handler;
            return Disposable.Create(() => _data.PreviewMouseUp -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling wheel event; e.Delta as in MouseWheel.
    /// </summary>
    public IObservable<MouseWheelEventArgs> PreviewMouseWheel
    {
        get { return Observable.Create<MouseWheelEventArgs>((IObserver<MouseWheelEventArgs> obs) =>
        {
            MouseWheelEventHandler handler = (object sender, MouseWheelEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseWheel += handler;
            return Disposable.Create(() => _data.PreviewMouseWheel -= handler);
        }); }
    }

    /// <summary>
    /// Raised on the drag source; setting e.Action decides whether the drag continues, drops or
    /// cancels.
    /// </summary>
    public IObservable<QueryContinueDragEventArgs> PreviewQueryContinueDrag
    {
        get { return Observable.Create<QueryContinueDragEventArgs>((IObserver<QueryContinueDragEventArgs> obs) =>
        {
            QueryContinueDragEventHandler handler = (object sender, QueryContinueDragEventArgs e) => obs.OnNext(e);
            _data.PreviewQueryContinueDrag += handler;
            return Disposable.Create(() => _data.PreviewQueryContinueDrag -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling press of a button on the pen barrel; e.StylusButton identifies it.
    /// </summary>
    public IObservable<StylusButtonEventArgs> PreviewStylusButtonDown
    {
        get { return Observable.Create<StylusButtonEventArgs>((IObserver<StylusButtonEventArgs> obs) =>
        {
            StylusButtonEventHandler handler = (object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusButtonDown += handler;
            return Disposable.Create(() => _data.PreviewStylusButtonDown -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling release of a pen button.
    /// </summary>
    public IObservable<StylusButtonEventArgs> PreviewStylusButtonUp
    {
        get { return Observable.Create<StylusButtonEventArgs>((IObserver<StylusButtonEventArgs> obs) =>
        {
            StylusButtonEventHandler handler = (object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusButtonUp += handler;
            return Disposable.Create(() => _data.PreviewStylusButtonUp -= handler);
        }); }
    }

    /// <summary>
    /// StylusDownEventArgs adds e.TapCount on top of the stylus data.
    /// </summary>
    public IObservable<StylusDownEventArgs> PreviewStylusDown
    {
        get { return Observable.Create<StylusDownEventArgs>((IObserver<StylusDownEventArgs> obs) =>
        {
            StylusDownEventHandler handler = (object sender, StylusDownEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusDown += handler;
            return Disposable.Create(() => _data.PreviewStylusDown -= handler);
        }); }
    }

    /// <summary>
    /// Pen moving above the surface without touching it, tunneling form.
    /// </summary>
    public IObservable<StylusEventArgs> PreviewStylusInAirMove
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusInAirMove += handler;
            return Disposable.Create(() => _data.PreviewStylusInAirMove -= handler);
        }); }
    }

    /// <summary>
    /// Pen entering detection range, tunneling form.
    /// </summary>
    public IObservable<StylusEventArgs> PreviewStylusInRange
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusInRange += handler;
            return Disposable.Create(() => _data.PreviewStylusInRange -= handler);
        }); }
    }

    /// <summary>
    /// Pen moving in contact, tunneling form; as frequent as mouse movement.
    /// </summary>
    public IObservable<StylusEventArgs> PreviewStylusMove
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusMove += handler;
            return Disposable.Create(() => _data.PreviewStylusMove -= handler);
        }); }
    }

    /// <summary>
    /// Pen leaving detection range, tunneling form.
    /// </summary>
    public IObservable<StylusEventArgs> PreviewStylusOutOfRange
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusOutOfRange += handler;
            return Disposable.Create(() => _data.PreviewStylusOutOfRange -= handler);
        }); }
    }

    /// <summary>
    /// e.SystemGesture names the gesture the platform recognized, such as a tap or drag.
    /// </summary>
    public IObservable<StylusSystemGestureEventArgs> PreviewStylusSystemGesture
    {
        get { return Observable.Create<StylusSystemGestureEventArgs>((IObserver<StylusSystemGestureEventArgs> obs) =>
        {
            StylusSystemGestureEventHandler handler = (object sender, StylusSystemGestureEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusSystemGesture += handler;
            return Disposable.Create(() => _data.PreviewStylusSystemGesture -= handler);
        }); }
    }

    /// <summary>
    /// Pen lifted, tunneling form.
    /// </summary>
    public IObservable<StylusEventArgs> PreviewStylusUp
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.PreviewStylusUp += handler;
            return Disposable.Create(() => _data.PreviewStylusUp -= handler);
        }); }
    }

    /// <summary>
    /// TextCompositionEventArgs.Text holds the composed characters; marking it handled keeps it
    /// from reaching TextInput subscribers.
    /// </summary>
    public IObservable<TextCompositionEventArgs> PreviewTextInput
    {
        get { return Observable.Create<TextCompositionEventArgs>((IObserver<TextCompositionEventArgs> obs) =>
        {
            TextCompositionEventHandler handler = (object sender, TextCompositionEventArgs e) => obs.OnNext(e);
            _data.PreviewTextInput += handler;
            return Disposable.Create(() => _data.PreviewTextInput -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling touch contact; each finger's device is in e.TouchDevice.
    /// </summary>
    public IObservable<TouchEventArgs> PreviewTouchDown
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.PreviewTouchDown += handler;
            return Disposable.Create(() => _data.PreviewTouchDown -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling touch movement for one contact.
    /// </summary>
    public IObservable<TouchEventArgs> PreviewTouchMove
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.PreviewTouchMove += handler;
            return Disposable.Create(() => _data.PreviewTouchMove -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling touch release.
    /// </summary>
    public IObservable<TouchEventArgs> PreviewTouchUp
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.PreviewTouchUp += handler;
            return Disposable.Create(() => _data.PreviewTouchUp -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling form of PreviewQueryContinueDrag, raised after it on the drag source.
    /// </summary>
    public IObservable<QueryContinueDragEventArgs> QueryContinueDrag
    {
        get { return Observable.Create<QueryContinueDragEventArgs>((IObserver<QueryContinueDragEventArgs> obs) =>
        {
            QueryContinueDragEventHandler handler = (object sender, QueryContinueDragEventArgs e) => obs.OnNext(e);
            _data.QueryContinueDrag += handler;
            return Disposable.Create(() => _data.QueryContinueDrag -= handler);
        }); }
    }

    /// <summary>
    /// A subscriber can set e.Cursor and e.Handled synchronously to choose the cursor shown over
    /// the button.
    /// </summary>
    public IObservable<QueryCursorEventArgs> QueryCursor
    {
        get { return Observable.Create<QueryCursorEventArgs>((IObserver<QueryCursorEventArgs> obs) =>
        {
            QueryCursorEventHandler handler = (object sender, QueryCursorEventArgs e) => obs.OnNext(e);
            _data.QueryCursor += handler;
            return Disposable.Create(() => _data.QueryCursor -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling pen-button press.
    /// </summary>
    public IObservable<StylusButtonEventArgs> StylusButtonDown
    {
        get { return Observable.Create<StylusButtonEventArgs>((IObserver<StylusButtonEventArgs> obs) =>
        {
            StylusButtonEventHandler handler = (object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            _data.StylusButtonDown += handler;
            return Disposable.Create(() => _data.StylusButtonDown -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling pen-button release.
    /// </summary>
    public IObservable<StylusButtonEventArgs> StylusButtonUp
    {
        get { return Observable.Create<StylusButtonEventArgs>((IObserver<StylusButtonEventArgs> obs) =>
        {
            StylusButtonEventHandler handler = (object sender, StylusButtonEventArgs e) => obs.OnNext(e);
            _data.StylusButtonUp += handler;
            return Disposable.Create(() => _data.StylusButtonUp -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling pen-down, after PreviewStylusDown.
    /// </summary>
    public IObservable<StylusDownEventArgs> StylusDown
    {
        get { return Observable.Create<StylusDownEventArgs>((IObserver<StylusDownEventArgs> obs) =>
        {
            StylusDownEventHandler handler = (object sender, StylusDownEventArgs e) => obs.OnNext(e);
            _data.StylusDown += handler;
            return Disposable.Create(() => _data.StylusDown -= handler);
        }); }
    }

    /// <summary>
    /// Pen entering the button's bounds.
    /// </summary>
    public IObservable<StylusEventArgs> StylusEnter
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusEnter += handler;
            return Disposable.Create(() => _data.StylusEnter -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling in-air movement.
    /// </summary>
    public IObservable<StylusEventArgs> StylusInAirMove
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusInAirMove += handler;
            return Disposable.Create(() => _data.StylusInAirMove -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling range entry.
    /// </summary>
    public IObservable<StylusEventArgs> StylusInRange
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusInRange += handler;
            return Disposable.Create(() => _data.StylusInRange -= handler);
        }); }
    }

    /// <summary>
    /// Pen leaving the button's bounds.
    /// </summary>
    public IObservable<StylusEventArgs> StylusLeave
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusLeave += handler;
            return Disposable.Create(() => _data.StylusLeave -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling pen movement.
    /// </summary>
    public IObservable<StylusEventArgs> StylusMove
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusMove += handler;
            return Disposable.Create(() => _data.StylusMove -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling range exit.
    /// </summary>
    public IObservable<StylusEventArgs> StylusOutOfRange
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusOutOfRange += handler;
            return Disposable.Create(() => _data.StylusOutOfRange -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling system gesture, after the preview form.
    /// </summary>
    public IObservable<StylusSystemGestureEventArgs> StylusSystemGesture
    {
        get { return Observable.Create<StylusSystemGestureEventArgs>((IObserver<StylusSystemGestureEventArgs> obs) =>
        {
            StylusSystemGestureEventHandler handler = (object sender, StylusSystemGestureEventArgs e) => obs.OnNext(e);
            _data.StylusSystemGesture += handler;
            return Disposable.Create(() => _data.StylusSystemGesture -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling pen lift.
    /// </summary>
    public IObservable<StylusEventArgs> StylusUp
    {
        get { return Observable.Create<StylusEventArgs>((IObserver<StylusEventArgs> obs) =>
        {
            StylusEventHandler handler = (object sender, StylusEventArgs e) => obs.OnNext(e);
            _data.StylusUp += handler;
            return Disposable.Create(() => _data.StylusUp -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling text input, after PreviewTextInput; a key press handled as a command may produce no
    /// value here.
    /// </summary>
    public IObservable<TextCompositionEventArgs> TextInput
    {
        get { return Observable.Create<TextCompositionEventArgs>((IObserver<TextCompositionEventArgs> obs) =>
        {
            TextCompositionEventHandler handler = (object sender, TextCompositionEventArgs e) => obs.OnNext(e);
            _data.TextInput += handler;
            return Disposable.Create(() => _data.TextInput -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling touch contact.
    /// </summary>
    public IObservable<TouchEventArgs> TouchDown
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.TouchDown += handler;
            return Disposable.Create(() => _data.TouchDown -= handler);
        }); }
    }

    /// <summary>
    /// A touch contact moving into the button's bounds.
    /// </summary>
    public IObservable<TouchEventArgs> TouchEnter
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.TouchEnter += handler;
            return Disposable.Create(() => _data.TouchEnter -= handler);
        }); }
    }

    /// <summary>
    /// A touch contact moving out of the button's bounds.
    /// </summary>
    public IObservable<TouchEventArgs> TouchLeave
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.TouchLeave += handler;
            return Disposable.Create(() => _data.TouchLeave -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling touch movement.
    /// </summary>
    public IObservable<TouchEventArgs> TouchMove
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.TouchMove += handler;
            return Disposable.Create(() => _data.TouchMove -= handler);
        }); }
    }

    /// <summary>
    /// Bubbling touch release.
    /// </summary>
    public IObservable<TouchEventArgs> TouchUp
    {
        get { return Observable.Create<TouchEventArgs>((IObserver<TouchEventArgs> obs) =>
        {
            EventHandler<TouchEventArgs> handler = (object sender, TouchEventArgs e) => obs.OnNext(e);
            _data.TouchUp += handler;
            return Disposable.Create(() => _data.TouchUp -= handler);
        }); }
    }

    /// <summary>
    /// ContextMenuEventArgs gives CursorLeft and CursorTop for where the menu was requested.
    /// </summary>
    public IObservable<ContextMenuEventArgs> ContextMenuClosing
    {
        get { return Observable.Create<ContextMenuEventArgs>((IObserver<ContextMenuEventArgs> obs) =>
        {
            ContextMenuEventHandler handler = (object sender, ContextMenuEventArgs e) => obs.OnNext(e);
            _data.ContextMenuClosing += handler;
            return Disposable.Create(() => _data.ContextMenuClosing -= handler);
        }); }
    }

    /// <summary>
    /// Raised before a context menu opens; setting e.Handled synchronously in OnNext keeps it from
    /// opening.
    /// </summary>
    public IObservable<ContextMenuEventArgs> ContextMenuOpening
    {
        get { return Observable.Create<ContextMenuEventArgs>((IObserver<ContextMenuEventArgs> obs) =>
        {
            ContextMenuEventHandler handler = (object sender, ContextMenuEventArgs e) => obs.OnNext(e);
            _data.ContextMenuOpening += handler;
            return Disposable.Create(() => _data.ContextMenuOpening -= handler);
        }); }
    }

    /// <summary>
    /// Another DependencyPropertyChangedEventArgs source; OldValue and NewValue are the previous
    /// and new data contexts, either of which may be null.
    /// </summary>
    public IObservable<DependencyPropertyChangedEventArgs> DataContextChanged
    {
        get { return Observable.Create<DependencyPropertyChangedEventArgs>((IObserver<DependencyPropertyChangedEventArgs> obs) =>
        {
            DependencyPropertyChangedEventHandler handler = (object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);
            _data.DataContextChanged += handler;
            return Disposable.Create(() => _data.DataContextChanged -= handler);
        }); }
    }

    /// <summary>
    /// Defined on Control; e.ClickCount is at least two. The press also travels through MouseDown,
    /// so one physical double click yields values on both sequences.
    /// </summary>
    public IObservable<MouseButtonEventArgs> MouseDoubleClick
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.MouseDoubleClick += handler;
            return Disposable.Create(() => _data.MouseDoubleClick -= handler);
        }); }
    }

    /// <summary>
    /// Tunneling form of MouseDoubleClick.
    /// </summary>
    public IObservable<MouseButtonEventArgs> PreviewMouseDoubleClick
    {
        get { return Observable.Create<MouseButtonEventArgs>((IObserver<MouseButtonEventArgs> obs) =>
        {
            MouseButtonEventHandler handler = (object sender, MouseButtonEventArgs e) => obs.OnNext(e);
            _data.PreviewMouseDoubleClick += handler;
            return Disposable.Create(() => _data.PreviewMouseDoubleClick -= handler);
        }); }
    }

    /// <summary>
    /// Raised once when the button is initialized. A subscription made after that receives nothing,
    /// since Observable.Create replays no earlier event.
    /// </summary>
    public IObservable<EventArgs> Initialized
    {
        get { return Observable.Create<EventArgs>((IObserver<EventArgs> obs) =>
        {
            EventHandler handler = (object sender, EventArgs e) => obs.OnNext(e);
            _data.Initialized += handler;
            return Disposable.Create(() => _data.Initialized -= handler);
        }); }
    }

    /// <summary>
    /// Loaded can fire again each time the button rejoins a loaded tree, so a long-lived
    /// subscription may see several values.
    /// </summary>
    public IObservable<RoutedEventArgs> Loaded
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            _data.Loaded += handler;
            return Disposable.Create(() => _data.Loaded -= handler);
        }); }
    }

    /// <summary>
    /// e.TargetRect gives the area to bring into view; a scrolling parent may act on it unless it
    /// is marked handled.
    /// </summary>
    public IObservable<RequestBringIntoViewEventArgs> RequestBringIntoView
    {
        get { return Observable.Create<RequestBringIntoViewEventArgs>((IObserver<RequestBringIntoViewEventArgs> obs) =>
        {
            RequestBringIntoViewEventHandler handler = (object sender, RequestBringIntoViewEventArgs e) => obs.OnNext(e);
            _data.RequestBringIntoView += handler;
            return Disposable.Create(() => _data.RequestBringIntoView -= handler);
        }); }
    }

    /// <summary>
    /// SizeChangedEventArgs carries PreviousSize and NewSize plus flags for which dimension
    /// changed.
    /// </summary>
    public IObservable<SizeChangedEventArgs> SizeChanged
    {
        get { return Observable.Create<SizeChangedEventArgs>((IObserver<SizeChangedEventArgs> obs) =>
        {
            SizeChangedEventHandler handler = (object sender, SizeChangedEventArgs e) => obs.OnNext(e);
            _data.SizeChanged += handler;
            return Disposable.Create(() => _data.SizeChanged -= handler);
        }); }
    }

    /// <summary>
    /// Raised only for bindings that ask for source-update notification; e.Property names the bound
    /// property.
    /// </summary>
    public IObservable<DataTransferEventArgs> SourceUpdated
    {
        get { return Observable.Create<DataTransferEventArgs>((IObserver<DataTransferEventArgs> obs) =>
        {
            EventHandler<DataTransferEventArgs> handler = (object sender, DataTransferEventArgs e) => obs.OnNext(e);
            _data.SourceUpdated += handler;
            return Disposable.Create(() => _data.SourceUpdated -= handler);
        }); }
    }

    /// <summary>
    /// Target-side counterpart of SourceUpdated, with the same opt-in on the binding.
    /// </summary>
    public IObservable<DataTransferEventArgs> TargetUpdated
    {
        get { return Observable.Create<DataTransferEventArgs>((IObserver<DataTransferEventArgs> obs) =>
        {
            EventHandler<DataTransferEventArgs> handler = (object sender, DataTransferEventArgs e) => obs.OnNext(e);
            _data.TargetUpdated += handler;
            return Disposable.Create(() => _data.TargetUpdated -= handler);
        }); }
    }

    /// <summary>
    /// Tooltip closing; ToolTipEventArgs carries only the routed data.
    /// </summary>
    public IObservable<ToolTipEventArgs> ToolTipClosing
    {
        get { return Observable.Create<ToolTipEventArgs>((IObserver<ToolTipEventArgs> obs) =>
        {
            ToolTipEventHandler handler = (object sender, ToolTipEventArgs e) => obs.OnNext(e);
            _data.ToolTipClosing += handler;
            return Disposable.Create(() => _data.ToolTipClosing -= handler);
        }); }
    }

    /// <summary>
    /// Raised before a tooltip opens; setting e.Handled synchronously prevents it from showing.
    /// </summary>
    public IObservable<ToolTipEventArgs> ToolTipOpening
    {
        get { return Observable.Create<ToolTipEventArgs>((IObserver<ToolTipEventArgs> obs) =>
        {
            ToolTipEventHandler handler = (object sender, ToolTipEventArgs e) => obs.OnNext(e);
            _data.ToolTipOpening += handler;
            return Disposable.Create(() => _data.ToolTipOpening -= handler);
        }); }
    }

    /// <summary>
    /// Counterpart of Loaded and raised each time the button leaves a loaded tree. Unloading does
    /// not end these sequences; subscriptions stay active until disposed.
    /// </summary>
    public IObservable<RoutedEventArgs> Unloaded
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            _data.Unloaded += handler;
            return Disposable.Create(() => _data.Unloaded -= handler);
        }); }
    }

    /// <summary>
    /// ButtonBase click; raised by mouse, keyboard or command activation, so it can emit without
    /// any mouse sequence emitting.
    /// </summary>
    public IObservable<RoutedEventArgs> Click
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            _data.Click += handler;
            return Disposable.Create(() => _data.Click -= handler);
        }); }
    }

    /// <summary>
    /// ToggleButton reached the true state. Reads the field through this, with the same effect as
    /// the other properties.
    /// </summary>
    public IObservable<RoutedEventArgs> Checked
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            this._data.Checked += handler;
            return Disposable.Create(() => this._data.Checked -= handler);
        }); }
    }

    /// <summary>
    /// Raised when IsChecked becomes null, which happens only when the button allows three states
    /// or code sets it.
    /// </summary>
    public IObservable<RoutedEventArgs> Indeterminate
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            this._data.Indeterminate += handler;
            return Disposable.Create(() => this._data.Indeterminate -= handler);
        }); }
    }

    /// <summary>
    /// Raised when IsChecked becomes false. Together with Checked and Indeterminate it covers every
    /// state change, so merging the three sequences tracks IsChecked.
    /// </summary>
    public IObservable<RoutedEventArgs> Unchecked
    {
        get { return Observable.Create<RoutedEventArgs>((IObserver<RoutedEventArgs> obs) =>
        {
            RoutedEventHandler handler = (object sender, RoutedEventArgs e) => obs.OnNext(e);
            this._data.Unchecked += handler;
            return Disposable.Create(() => this._data.Unchecked -= handler);
        }); }
    }
}
