using Sdl.MultiSelectComboBox.EventArgs;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Sdl.MultiSelectComboBox.Themes.Generic {
    /// <summary>
    /// Represents the events of the <see cref="MultiSelectComboBox"/> class.
    /// </summary>
    internal class RxMultiSelectComboBoxEvents {

        /// <summary>
        /// data.
        /// </summary>
        private readonly MultiSelectComboBox _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="RxMultiSelectComboBoxEvents" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public RxMultiSelectComboBoxEvents(MultiSelectComboBox data) => _data = data;

        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnDragEnter" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<DragEventArgs> DragEnter
            => Observable.Create<DragEventArgs>(obs =>
            {
                // Each subscription builds its own local handler, so the `-=` in the disposable
                // removes exactly the delegate this subscriber added. Other subscribers to the
                // same stream are not affected.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // The handler is attached only when Subscribe is called, not when the property is
                // read. Reading the property alone never touches the control's event list.
                _data.DragEnter += handler;
                // Disposing the subscription is the only way to detach. The stream never calls
                // OnCompleted or OnError, so operators that wait for completion, such as ToList or
                // LastAsync, never finish on their own.
                return Disposable.Create(() => _data.DragEnter -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnDragLeave" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<DragEventArgs> DragLeave
            => Observable.Create<DragEventArgs>(obs =>
            {
                // The sender is dropped and only the event args are pushed. A subscriber that
                // needs the source element must use the args or capture the control itself.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // DragLeave is attached directly to the control. Each Subscribe call adds one more
                // delegate to the event's invocation list, and the disposable removes it again.
                _data.DragLeave += handler;
                // Disposal runs the detaching action. The Rx disposable created here runs its
                // action at most once, so disposing twice does not try to remove the handler a
                // second time.
                return Disposable.Create(() => _data.DragLeave -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnDragOver" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<DragEventArgs> DragOver
            => Observable.Create<DragEventArgs>(obs =>
            {
                // OnNext runs synchronously inside the event raise. A DragOver subscriber that
                // sets Effects or Handled on the args does so before the routed event moves on.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // DragOver is raised repeatedly while a drag hovers over the control. Expensive
                // work in a subscriber runs on every raise unless the stream is throttled or
                // sampled.
                _data.DragOver += handler;
                return Disposable.Create(() => _data.DragOver -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnDrop" /> method is called
        /// in a derived class.
        /// </summary>
        public IObservable<DragEventArgs> Drop
            => Observable.Create<DragEventArgs>(obs =>
            {
                // Drop args are handed over as the same instance the routing system is using.
                // Marking them handled in a subscriber stops later handlers that do not listen for
                // handled events.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // Drop is wired like the other drag events. Each subscription adds one handler.
                _data.Drop += handler;
                return Disposable.Create(() => _data.Drop -= handler);
            });
        /// <summary>
        /// Occurs when the value of either the
        /// <see cref="P:UIElement.IsEnabled" /> or the <see cref="P:UIElement.Focusable" /> properties on a <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> FocusableChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // FocusableChanged is a plain CLR event carrying
                // DependencyPropertyChangedEventArgs, which is a struct. The subscriber receives a
                // copy, and nothing it changes flows back to the control.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // FocusableChanged is attached directly to the control.
                _data.FocusableChanged += handler;
                return Disposable.Create(() => _data.FocusableChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnGiveFeedback" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<GiveFeedbackEventArgs> GiveFeedback
            => Observable.Create<GiveFeedbackEventArgs>(obs =>
            {
                // GiveFeedback is raised on the drag source during a drag. This stream only yields
                // values while this control is the element that started the drag.
                void handler(object sender, GiveFeedbackEventArgs e) => obs.OnNext(e);

                // GiveFeedback is attached to the control.
                _data.GiveFeedback += handler;
                return Disposable.Create(() => _data.GiveFeedback -= handler);
            });
        /// <summary>
        /// Occurs when a UIElement object receives logical focus.
        /// </summary>
        public IObservable<RoutedEventArgs> GotFocus
            => Observable.Create<RoutedEventArgs>(obs =>
            {
                // GotFocus is a bubbling routed event. This handler also sees focus changes on
                // child elements inside the control's template, because those bubble up to it.
                void handler(object sender, RoutedEventArgs e) => obs.OnNext(e);

                // GotFocus is attached to the control.
                _data.GotFocus += handler;
                return Disposable.Create(() => _data.GotFocus -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnGotKeyboardFocus" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> GotKeyboardFocus
            => Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                // Keyboard-focus args are routed and mutable. A subscriber setting Handled affects
                // the remaining handlers for this raise.
                void handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);

                // GotKeyboardFocus is attached to the control.
                _data.GotKeyboardFocus += handler;
                return Disposable.Create(() => _data.GotKeyboardFocus -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnGotMouseCapture" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<MouseEventArgs> GotMouseCapture
            => Observable.Create<MouseEventArgs>(obs =>
            {
                // Mouse capture events arrive in pairs with LostMouseCapture. A subscriber
                // tracking capture state needs both streams.
                void handler(object sender, MouseEventArgs e) => obs.OnNext(e);

                // GotMouseCapture is attached to the control.
                _data.GotMouseCapture += handler;
                return Disposable.Create(() => _data.GotMouseCapture -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnGotStylusCapture" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<StylusEventArgs> GotStylusCapture
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // GotStylusCapture pairs with LostStylusCapture, just as the mouse capture events
                // do.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // GotStylusCapture is attached to the control.
                _data.GotStylusCapture += handler;
                return Disposable.Create(() => _data.GotStylusCapture -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnGotTouchCapture" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<TouchEventArgs> GotTouchCapture
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // Touch capture is per touch device. Several GotTouchCapture values can arrive
                // before any loss when more than one finger is captured.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // GotTouchCapture is attached to the control.
                _data.GotTouchCapture += handler;
                return Disposable.Create(() => _data.GotTouchCapture -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsEnabled" /> property on a
        /// <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsEnabledChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsEnabledChanged carries the old and new values as objects. The subscriber must
                // cast them to bool.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsEnabledChanged is attached to the control.
                _data.IsEnabledChanged += handler;
                return Disposable.Create(() => _data.IsEnabledChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsHitTestVisible" /> property
        /// on a <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsHitTestVisibleChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsHitTestVisibleChanged is a CLR event rather than a routed one, so there is no
                // Handled flag.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsHitTestVisibleChanged is attached to the control.
                _data.IsHitTestVisibleChanged += handler;
                return Disposable.Create(() => _data.IsHitTestVisibleChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsKeyboardFocused" /> property
        /// on a <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusedChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsKeyboardFocusedChanged reports focus on this element only. Focus moving
                // between parts of the control's template shows up in IsKeyboardFocusWithinChanged
                // instead.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsKeyboardFocusedChanged is attached to the control.
                _data.IsKeyboardFocusedChanged += handler;
                return Disposable.Create(() => _data.IsKeyboardFocusedChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsKeyboardFocusWithin" />
        /// property on a <see cref="T:System.Windows.UIElement" /> object
        /// changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsKeyboardFocusWithinChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsKeyboardFocusWithinChanged reports focus on this element or any of its
                // descendants.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsKeyboardFocusWithinChanged is attached to the control.
                _data.IsKeyboardFocusWithinChanged += handler;
                return Disposable.Create(() => _data.IsKeyboardFocusWithinChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsMouseCaptured" /> property
        /// on a <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsMouseCapturedChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsMouseCapturedChanged reports only whether this exact element holds capture.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsMouseCapturedChanged is attached to the control.
                _data.IsMouseCapturedChanged += handler;
                return Disposable.Create(() => _data.IsMouseCapturedChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsMouseCaptureWithin" />
        /// property on a <see cref="T:System.Windows.UIElement" /> object
        /// changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsMouseCaptureWithinChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsMouseCaptureWithinChanged includes capture held by any child element.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsMouseCaptureWithinChanged is attached to the control.
                _data.IsMouseCaptureWithinChanged += handler;
                return Disposable.Create(() => _data.IsMouseCaptureWithinChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsMouseDirectlyOver" /> property
        /// on a <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsMouseDirectlyOverChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsMouseDirectlyOverChanged reports whether the pointer is over this element
                // itself and not over a child of it.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsMouseDirectlyOverChanged is attached to the control.
                _data.IsMouseDirectlyOverChanged += handler;
                return Disposable.Create(() => _data.IsMouseDirectlyOverChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsStylusCaptured" /> property
        /// on a <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsStylusCapturedChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsStylusCapturedChanged reports only whether this exact element holds stylus
                // capture.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsStylusCapturedChanged is attached to the control.
                _data.IsStylusCapturedChanged += handler;
                return Disposable.Create(() => _data.IsStylusCapturedChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsStylusCaptureWithin" />
        /// property on a <see cref="T:System.Windows.UIElement" /> object
        /// changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsStylusCaptureWithinChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsStylusCaptureWithinChanged includes stylus capture held by any child element.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsStylusCaptureWithinChanged is attached to the control.
                _data.IsStylusCaptureWithinChanged += handler;
                return Disposable.Create(() => _data.IsStylusCaptureWithinChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsStylusDirectlyOver" />
        /// property on a <see cref="T:System.Windows.UIElement" /> object
        /// changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsStylusDirectlyOverChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsStylusDirectlyOverChanged reports whether the stylus is over this element
                // itself and not over a child of it.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsStylusDirectlyOverChanged is attached to the control.
                _data.IsStylusDirectlyOverChanged += handler;
                return Disposable.Create(() => _data.IsStylusDirectlyOverChanged -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="P:UIElement.IsVisible" /> property on a
        /// <see cref="T:System.Windows.UIElement" /> object changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> IsVisibleChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // IsVisibleChanged depends on the whole ancestor chain. It also fires when a
                // parent is hidden or removed, not only when this control's Visibility changes.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // IsVisibleChanged is attached to the control.
                _data.IsVisibleChanged += handler;
                return Disposable.Create(() => _data.IsVisibleChanged -= handler);
            });
        /// <summary>
        /// Occurs when a key is pressed while the UIElement has logical focus.
        /// </summary>
        public IObservable<KeyEventArgs> KeyDown
            => Observable.Create<KeyEventArgs>(obs =>
            {
                // KeyDown is the bubbling event. Keys already marked handled by a child, such as a
                // text box in the template, never reach this handler because it is added with `+=`
                // and not with handledEventsToo.
                void handler(object sender, KeyEventArgs e) => obs.OnNext(e);

                // KeyDown is attached to the control.
                _data.KeyDown += handler;
                return Disposable.Create(() => _data.KeyDown -= handler);
            });
        /// <summary>
        /// Occurs when a key is released while the UIElement has logical focus.
        /// </summary>
        public IObservable<KeyEventArgs> KeyUp
            => Observable.Create<KeyEventArgs>(obs =>
            {
                // KeyUp arrives after KeyDown for the same key. It is filtered by earlier Handled
                // marks in the same way.
                void handler(object sender, KeyEventArgs e) => obs.OnNext(e);

                // KeyUp is attached to the control.
                _data.KeyUp += handler;
                return Disposable.Create(() => _data.KeyUp -= handler);
            });
        /// <summary>
        /// Occurs when the layout of the visual tree is updated.
        /// </summary>
        public IObservable<System.EventArgs> LayoutUpdated
            => Observable.Create<System.EventArgs>(obs =>
            {
                // LayoutUpdated fires after any layout pass in the element's tree, not just
                // changes to this control. It can arrive very often and says nothing about what
                // changed.
                void handler(object sender, System.EventArgs e) => obs.OnNext(e);

                // LayoutUpdated is a plain CLR event, so the args carry no routing data.
                _data.LayoutUpdated += handler;
                return Disposable.Create(() => _data.LayoutUpdated -= handler);
            });
        /// <summary>
        /// Occurs when a UIElement object loses logical focus.
        /// </summary>
        public IObservable<RoutedEventArgs> LostFocus
            => Observable.Create<RoutedEventArgs>(obs =>
            {
                // LostFocus bubbles, so focus leaving a child of the control is reported here as
                // well.
                void handler(object sender, RoutedEventArgs e) => obs.OnNext(e);

                // LostFocus is attached to the control.
                _data.LostFocus += handler;
                return Disposable.Create(() => _data.LostFocus -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnLostKeyboardFocus" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> LostKeyboardFocus
            => Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                // LostKeyboardFocus args hold both the old and the new focused element. This lets
                // a subscriber tell whether focus moved to another part of the same control.
                void handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);

                // LostKeyboardFocus is attached to the control.
                _data.LostKeyboardFocus += handler;
                return Disposable.Create(() => _data.LostKeyboardFocus -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnLostMouseCapture" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<MouseEventArgs> LostMouseCapture
            => Observable.Create<MouseEventArgs>(obs =>
            {
                // LostMouseCapture is the counterpart to GotMouseCapture.
                void handler(object sender, MouseEventArgs e) => obs.OnNext(e);

                // LostMouseCapture is attached to the control.
                _data.LostMouseCapture += handler;
                return Disposable.Create(() => _data.LostMouseCapture -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnLostStylusCapture" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<StylusEventArgs> LostStylusCapture
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // LostStylusCapture is the counterpart to GotStylusCapture.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // LostStylusCapture is attached to the control.
                _data.LostStylusCapture += handler;
                return Disposable.Create(() => _data.LostStylusCapture -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnLostTouchCapture" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<TouchEventArgs> LostTouchCapture
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // LostTouchCapture is reported per touch device, matching GotTouchCapture.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // LostTouchCapture is attached to the control.
                _data.LostTouchCapture += handler;
                return Disposable.Create(() => _data.LostTouchCapture -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnManipulationBoundaryFeedback" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback
            => Observable.Create<ManipulationBoundaryFeedbackEventArgs>(obs =>
            {
                // The manipulation events only fire when manipulation is enabled on the control.
                // Without that, these streams stay silent.
                void handler(object sender, ManipulationBoundaryFeedbackEventArgs e) => obs.OnNext(e);

                // ManipulationBoundaryFeedback is attached to the control.
                _data.ManipulationBoundaryFeedback += handler;
                return Disposable.Create(() => _data.ManipulationBoundaryFeedback -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnManipulationCompleted" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<ManipulationCompletedEventArgs> ManipulationCompleted
            => Observable.Create<ManipulationCompletedEventArgs>(obs =>
            {
                // ManipulationCompleted ends a manipulation sequence that began with
                // ManipulationStarting.
                void handler(object sender, ManipulationCompletedEventArgs e) => obs.OnNext(e);

                // ManipulationCompleted is attached to the control.
                _data.ManipulationCompleted += handler;
                return Disposable.Create(() => _data.ManipulationCompleted -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnManipulationDelta" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<ManipulationDeltaEventArgs> ManipulationDelta
            => Observable.Create<ManipulationDeltaEventArgs>(obs =>
            {
                // ManipulationDelta is raised many times per gesture. A subscriber does its work
                // on every raise.
                void handler(object sender, ManipulationDeltaEventArgs e) => obs.OnNext(e);

                // ManipulationDelta is attached to the control.
                _data.ManipulationDelta += handler;
                return Disposable.Create(() => _data.ManipulationDelta -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnManipulationInertiaStarting" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<ManipulationInertiaStartingEventArgs> ManipulationInertiaStarting
            => Observable.Create<ManipulationInertiaStartingEventArgs>(obs =>
            {
                // Inertia settings must be set on these args during the synchronous OnNext call.
                // Changes made later, for example after a scheduler hop, have no effect.
                void handler(object sender, ManipulationInertiaStartingEventArgs e) => obs.OnNext(e);

                // ManipulationInertiaStarting is attached to the control.
                _data.ManipulationInertiaStarting += handler;
                return Disposable.Create(() => _data.ManipulationInertiaStarting -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnManipulationStarted" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<ManipulationStartedEventArgs> ManipulationStarted
            => Observable.Create<ManipulationStartedEventArgs>(obs =>
            {
                // ManipulationStarted follows ManipulationStarting in the sequence.
                void handler(object sender, ManipulationStartedEventArgs e) => obs.OnNext(e);

                // ManipulationStarted is attached to the control.
                _data.ManipulationStarted += handler;
                return Disposable.Create(() => _data.ManipulationStarted -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnManipulationStarting" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<ManipulationStartingEventArgs> ManipulationStarting
            => Observable.Create<ManipulationStartingEventArgs>(obs =>
            {
                // ManipulationStarting is the first event of a manipulation. Changing the
                // manipulation container or mode must happen inside the synchronous handler.
                void handler(object sender, ManipulationStartingEventArgs e) => obs.OnNext(e);

                // ManipulationStarting is attached to the control.
                _data.ManipulationStarting += handler;
                return Disposable.Create(() => _data.ManipulationStarting -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseDown" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseDown
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // MouseDown covers every button. The left and right button streams further down
                // are narrower views of the same input.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseDown is attached to the control.
                _data.MouseDown += handler;
                return Disposable.Create(() => _data.MouseDown -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseEnter" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<MouseEventArgs> MouseEnter
            => Observable.Create<MouseEventArgs>(obs =>
            {
                // MouseEnter is a direct event. It does not bubble from children, so it fires once
                // when the pointer enters the control's bounds.
                void handler(object sender, MouseEventArgs e) => obs.OnNext(e);

                // MouseEnter is attached to the control.
                _data.MouseEnter += handler;
                return Disposable.Create(() => _data.MouseEnter -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseLeave" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<MouseEventArgs> MouseLeave
            => Observable.Create<MouseEventArgs>(obs =>
            {
                // MouseLeave pairs with MouseEnter and does not bubble.
                void handler(object sender, MouseEventArgs e) => obs.OnNext(e);

                // MouseLeave is attached to the control.
                _data.MouseLeave += handler;
                return Disposable.Create(() => _data.MouseLeave -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseLeftButtonDown" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseLeftButtonDown
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // A left click that an inner element has already marked handled never reaches this
                // handler.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseLeftButtonDown is attached to the control.
                _data.MouseLeftButtonDown += handler;
                return Disposable.Create(() => _data.MouseLeftButtonDown -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseLeftButtonUp" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseLeftButtonUp
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // MouseLeftButtonUp can be raised on this control without a matching down event
                // when the press began elsewhere while this control held capture.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseLeftButtonUp is attached to the control.
                _data.MouseLeftButtonUp += handler;
                return Disposable.Create(() => _data.MouseLeftButtonUp -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseMove" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<MouseEventArgs> MouseMove
            => Observable.Create<MouseEventArgs>(obs =>
            {
                // MouseMove fires at pointer rate. Subscribers that do heavy work should throttle
                // the stream.
                void handler(object sender, MouseEventArgs e) => obs.OnNext(e);

                // MouseMove is attached to the control.
                _data.MouseMove += handler;
                return Disposable.Create(() => _data.MouseMove -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseRightButtonDown" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseRightButtonDown
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // MouseRightButtonDown is a narrower view of MouseDown for the right button.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseRightButtonDown is attached to the control.
                _data.MouseRightButtonDown += handler;
                return Disposable.Create(() => _data.MouseRightButtonDown -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseRightButtonUp" />
        /// method is called in a derived class.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseRightButtonUp
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // MouseRightButtonUp comes before the context menu opens, so ContextMenuOpening
                // follows it.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseRightButtonUp is attached to the control.
                _data.MouseRightButtonUp += handler;
                return Disposable.Create(() => _data.MouseRightButtonUp -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseUp" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseUp
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // MouseUp covers all buttons, like MouseDown.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseUp is attached to the control.
                _data.MouseUp += handler;
                return Disposable.Create(() => _data.MouseUp -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnMouseWheel" /> method is
        /// called in a derived class.
        /// </summary>
        public IObservable<MouseWheelEventArgs> MouseWheel
            => Observable.Create<MouseWheelEventArgs>(obs =>
            {
                // MouseWheel Delta is signed. Positive values mean scrolling away from the user.
                void handler(object sender, MouseWheelEventArgs e) => obs.OnNext(e);

                // MouseWheel is attached to the control.
                _data.MouseWheel += handler;
                return Disposable.Create(() => _data.MouseWheel -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.DragEventArgs" /> . Specifically,
        /// for a UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewDragEnter" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewDragEnter" /> .
        /// </summary>
        public IObservable<DragEventArgs> PreviewDragEnter
            => Observable.Create<DragEventArgs>(obs =>
            {
                // The Preview events tunnel from the root down to the target before the matching
                // bubbling event runs. Setting Handled here suppresses the bubbling counterpart
                // for ordinary handlers.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // PreviewDragEnter is attached to the control.
                _data.PreviewDragEnter += handler;
                return Disposable.Create(() => _data.PreviewDragEnter -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.DragEventArgs" /> . Specifically,
        /// for a UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewDragLeave" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewDragLeave" /> .
        /// </summary>
        public IObservable<DragEventArgs> PreviewDragLeave
            => Observable.Create<DragEventArgs>(obs =>
            {
                // PreviewDragLeave tunnels before DragLeave.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // PreviewDragLeave is attached to the control.
                _data.PreviewDragLeave += handler;
                return Disposable.Create(() => _data.PreviewDragLeave -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.DragEventArgs" /> . Specifically,
        /// for a UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewDragOver" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewDragOver" /> .
        /// </summary>
        public IObservable<DragEventArgs> PreviewDragOver
            => Observable.Create<DragEventArgs>(obs =>
            {
                // PreviewDragOver tunnels before DragOver and is raised just as often.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // PreviewDragOver is attached to the control.
                _data.PreviewDragOver += handler;
                return Disposable.Create(() => _data.PreviewDragOver -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.DragEventArgs" /> . Specifically,
        /// for a UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewDrop" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewDrop" /> .
        /// </summary>
        public IObservable<DragEventArgs> PreviewDrop
            => Observable.Create<DragEventArgs>(obs =>
            {
                // PreviewDrop tunnels before Drop. Handling it here keeps inner elements from
                // seeing the drop.
                void handler(object sender, DragEventArgs e) => obs.OnNext(e);

                // PreviewDrop is attached to the control.
                _data.PreviewDrop += handler;
                return Disposable.Create(() => _data.PreviewDrop -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.GiveFeedbackEventArgs" /> .
        /// Specifically, for a UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewGiveFeedback" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewGiveFeedback" /> .
        /// </summary>
        public IObservable<GiveFeedbackEventArgs> PreviewGiveFeedback
            => Observable.Create<GiveFeedbackEventArgs>(obs =>
            {
                // PreviewGiveFeedback tunnels before GiveFeedback on the drag source.
                void handler(object sender, GiveFeedbackEventArgs e) => obs.OnNext(e);

                // PreviewGiveFeedback is attached to the control.
                _data.PreviewGiveFeedback += handler;
                return Disposable.Create(() => _data.PreviewGiveFeedback -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.KeyboardFocusChangedEventArgs" /> . Specifically, for a
        /// UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewGotKeyboardFocus" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewGotKeyboardFocus" /> .
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> PreviewGotKeyboardFocus
            => Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                // Marking PreviewGotKeyboardFocus handled cancels the focus change.
                void handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);

                // PreviewGotKeyboardFocus is attached to the control.
                _data.PreviewGotKeyboardFocus += handler;
                return Disposable.Create(() => _data.PreviewGotKeyboardFocus -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.KeyEventArgs" /> . Specifically, for a UIElement this
        /// event is called by the method
        /// <see cref="M:UIElement.OnPreviewKeyDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewKeyDown" /> .
        /// </summary>
        public IObservable<KeyEventArgs> PreviewKeyDown
            => Observable.Create<KeyEventArgs>(obs =>
            {
                // PreviewKeyDown runs before any inner text box sees the key. Subscribers can
                // intercept navigation keys here that the text box would otherwise consume.
                void handler(object sender, KeyEventArgs e) => obs.OnNext(e);

                // PreviewKeyDown is attached to the control.
                _data.PreviewKeyDown += handler;
                return Disposable.Create(() => _data.PreviewKeyDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.KeyEventArgs" /> . Specifically, for a UIElement this
        /// event is called by the method
        /// <see cref="M:UIElement.OnPreviewKeyUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewKeyUp" /> .
        /// </summary>
        public IObservable<KeyEventArgs> PreviewKeyUp
            => Observable.Create<KeyEventArgs>(obs =>
            {
                // PreviewKeyUp tunnels before KeyUp.
                void handler(object sender, KeyEventArgs e) => obs.OnNext(e);

                // PreviewKeyUp is attached to the control.
                _data.PreviewKeyUp += handler;
                return Disposable.Create(() => _data.PreviewKeyUp -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.KeyboardFocusChangedEventArgs" /> . Specifically, for a
        /// UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewLostKeyboardFocus" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewLostKeyboardFocus" /> .
        /// </summary>
        public IObservable<KeyboardFocusChangedEventArgs> PreviewLostKeyboardFocus
            => Observable.Create<KeyboardFocusChangedEventArgs>(obs =>
            {
                // Marking PreviewLostKeyboardFocus handled keeps focus on the current element.
                void handler(object sender, KeyboardFocusChangedEventArgs e) => obs.OnNext(e);

                // PreviewLostKeyboardFocus is attached to the control.
                _data.PreviewLostKeyboardFocus += handler;
                return Disposable.Create(() => _data.PreviewLostKeyboardFocus -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseDown" /> .
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseDown
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseDown reaches this control even when an inner element would later
                // handle the click.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseDown is attached to the control.
                _data.PreviewMouseDown += handler;
                return Disposable.Create(() => _data.PreviewMouseDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseLeftButtonDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseLeftButtonDown" /> .
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonDown
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseLeftButtonDown sees clicks inside the control's template before its
                // parts do.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseLeftButtonDown is attached to the control.
                _data.PreviewMouseLeftButtonDown += handler;
                return Disposable.Create(() => _data.PreviewMouseLeftButtonDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseLeftButtonUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseLeftButtonUp" /> .
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonUp
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseLeftButtonUp tunnels before MouseLeftButtonUp.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseLeftButtonUp is attached to the control.
                _data.PreviewMouseLeftButtonUp += handler;
                return Disposable.Create(() => _data.PreviewMouseLeftButtonUp -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseMove" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseMove" /> .
        /// </summary>
        public IObservable<MouseEventArgs> PreviewMouseMove
            => Observable.Create<MouseEventArgs>(obs =>
            {
                // PreviewMouseMove fires at pointer rate, like MouseMove.
                void handler(object sender, MouseEventArgs e) => obs.OnNext(e);

                // PreviewMouseMove is attached to the control.
                _data.PreviewMouseMove += handler;
                return Disposable.Create(() => _data.PreviewMouseMove -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseRightButtonDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseRightButtonDown" /> .
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonDown
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseRightButtonDown tunnels before MouseRightButtonDown.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseRightButtonDown is attached to the control.
                _data.PreviewMouseRightButtonDown += handler;
                return Disposable.Create(() => _data.PreviewMouseRightButtonDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseRightButtonUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseRightButtonUp" /> .
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonUp
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseRightButtonUp tunnels before MouseRightButtonUp.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseRightButtonUp is attached to the control.
                _data.PreviewMouseRightButtonUp += handler;
                return Disposable.Create(() => _data.PreviewMouseRightButtonUp -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseUp" /> .
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseUp
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseUp tunnels before MouseUp.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseUp is attached to the control.
                _data.PreviewMouseUp += handler;
                return Disposable.Create(() => _data.PreviewMouseUp -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.MouseWheelEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewMouseWheel" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewMouseWheel" /> .
        /// </summary>
        public IObservable<MouseWheelEventArgs> PreviewMouseWheel
            => Observable.Create<MouseWheelEventArgs>(obs =>
            {
                // Handling PreviewMouseWheel stops inner scroll viewers from scrolling.
                void handler(object sender, MouseWheelEventArgs e) => obs.OnNext(e);

                // PreviewMouseWheel is attached to the control.
                _data.PreviewMouseWheel += handler;
                return Disposable.Create(() => _data.PreviewMouseWheel -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.QueryContinueDragEventArgs" />. Specifically, for a UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewQueryContinueDrag" />, and for
        /// a ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewQueryContinueDrag" />.
        /// </summary>
        public IObservable<QueryContinueDragEventArgs> PreviewQueryContinueDrag
            => Observable.Create<QueryContinueDragEventArgs>(obs =>
            {
                // Setting Action on these args during OnNext decides whether the drag continues,
                // drops or cancels.
                void handler(object sender, QueryContinueDragEventArgs e) => obs.OnNext(e);

                // PreviewQueryContinueDrag is attached to the control.
                _data.PreviewQueryContinueDrag += handler;
                return Disposable.Create(() => _data.PreviewQueryContinueDrag -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusButtonDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusButtonDown" /> .
        /// </summary>
        public IObservable<StylusButtonEventArgs> PreviewStylusButtonDown
            => Observable.Create<StylusButtonEventArgs>(obs =>
            {
                // PreviewStylusButtonDown tunnels before StylusButtonDown.
                void handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);

                // PreviewStylusButtonDown is attached to the control.
                _data.PreviewStylusButtonDown += handler;
                return Disposable.Create(() => _data.PreviewStylusButtonDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusButtonEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusButtonUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusButtonUp" /> .
        /// </summary>
        public IObservable<StylusButtonEventArgs> PreviewStylusButtonUp
            => Observable.Create<StylusButtonEventArgs>(obs =>
            {
                // PreviewStylusButtonUp tunnels before StylusButtonUp.
                void handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);

                // PreviewStylusButtonUp is attached to the control.
                _data.PreviewStylusButtonUp += handler;
                return Disposable.Create(() => _data.PreviewStylusButtonUp -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusDownEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusDown" /> .
        /// </summary>
        public IObservable<StylusDownEventArgs> PreviewStylusDown
            => Observable.Create<StylusDownEventArgs>(obs =>
            {
                // PreviewStylusDown tunnels before StylusDown.
                void handler(object sender, StylusDownEventArgs e) => obs.OnNext(e);

                // PreviewStylusDown is attached to the control.
                _data.PreviewStylusDown += handler;
                return Disposable.Create(() => _data.PreviewStylusDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusInAirMove" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusInAirMove" /> .
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusInAirMove
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // PreviewStylusInAirMove tunnels before StylusInAirMove.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // PreviewStylusInAirMove is attached to the control.
                _data.PreviewStylusInAirMove += handler;
                return Disposable.Create(() => _data.PreviewStylusInAirMove -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusInRange" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusInRange" /> .
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusInRange
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // PreviewStylusInRange tunnels before StylusInRange.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // PreviewStylusInRange is attached to the control.
                _data.PreviewStylusInRange += handler;
                return Disposable.Create(() => _data.PreviewStylusInRange -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusMove" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusMove" /> .
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusMove
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // PreviewStylusMove tunnels before StylusMove.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // PreviewStylusMove is attached to the control.
                _data.PreviewStylusMove += handler;
                return Disposable.Create(() => _data.PreviewStylusMove -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusOutOfRange" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusOutOfRange" /> .
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusOutOfRange
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // PreviewStylusOutOfRange tunnels before StylusOutOfRange.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // PreviewStylusOutOfRange is attached to the control.
                _data.PreviewStylusOutOfRange += handler;
                return Disposable.Create(() => _data.PreviewStylusOutOfRange -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusSystemGestureEventArgs" /> . Specifically, for a
        /// UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusSystemGesture" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusSystemGesture" /> .
        /// </summary>
        public IObservable<StylusSystemGestureEventArgs> PreviewStylusSystemGesture
            => Observable.Create<StylusSystemGestureEventArgs>(obs =>
            {
                // PreviewStylusSystemGesture tunnels before StylusSystemGesture.
                void handler(object sender, StylusSystemGestureEventArgs e) => obs.OnNext(e);

                // PreviewStylusSystemGesture is attached to the control.
                _data.PreviewStylusSystemGesture += handler;
                return Disposable.Create(() => _data.PreviewStylusSystemGesture -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.StylusEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewStylusUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewStylusUp" /> .
        /// </summary>
        public IObservable<StylusEventArgs> PreviewStylusUp
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // PreviewStylusUp tunnels before StylusUp.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // PreviewStylusUp is attached to the control.
                _data.PreviewStylusUp += handler;
                return Disposable.Create(() => _data.PreviewStylusUp -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.TextCompositionEventArgs" /> . Specifically, for a
        /// UIElement this event is called by the method
        /// <see cref="M:UIElement.OnPreviewTextInput" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewTextInput" /> .
        /// </summary>
        public IObservable<TextCompositionEventArgs> PreviewTextInput
            => Observable.Create<TextCompositionEventArgs>(obs =>
            {
                // Marking PreviewTextInput handled keeps the typed text out of inner text boxes.
                // That includes any filter box the control contains.
                void handler(object sender, TextCompositionEventArgs e) => obs.OnNext(e);

                // PreviewTextInput is attached to the control.
                _data.PreviewTextInput += handler;
                return Disposable.Create(() => _data.PreviewTextInput -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.TouchEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewTouchDown" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewTouchDown" /> .
        /// </summary>
        public IObservable<TouchEventArgs> PreviewTouchDown
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // PreviewTouchDown tunnels before TouchDown.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // PreviewTouchDown is attached to the control.
                _data.PreviewTouchDown += handler;
                return Disposable.Create(() => _data.PreviewTouchDown -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.TouchEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewTouchMove" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewTouchMove" /> .
        /// </summary>
        public IObservable<TouchEventArgs> PreviewTouchMove
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // PreviewTouchMove tunnels before TouchMove.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // PreviewTouchMove is attached to the control.
                _data.PreviewTouchMove += handler;
                return Disposable.Create(() => _data.PreviewTouchMove -= handler);
            });
        /// <summary>
        /// Occurs for a designated move data event that bubbles through
        /// elements to be captured by a new
        /// <see cref="T:System.Windows.Input.TouchEventArgs" /> . Specifically, for a UIElement
        /// this event is called by the method
        /// <see cref="M:UIElement.OnPreviewTouchUp" /> , and for a
        /// ContentElement this event is called by the method
        /// <see cref="M:ContentElement.OnPreviewTouchUp" /> .
        /// </summary>
        public IObservable<TouchEventArgs> PreviewTouchUp
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // PreviewTouchUp tunnels before TouchUp.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // PreviewTouchUp is attached to the control.
                _data.PreviewTouchUp += handler;
                return Disposable.Create(() => _data.PreviewTouchUp -= handler);
            });
        /// <summary>
        /// Occurs when the <see cref="M:UIElement.OnQueryContinueDrag" /> method
        /// is called in a derived class.
        /// </summary>
        public IObservable<QueryContinueDragEventArgs> QueryContinueDrag
            => Observable.Create<QueryContinueDragEventArgs>(obs =>
            {
                // QueryContinueDrag is the bubbling counterpart of PreviewQueryContinueDrag.
                void handler(object sender, QueryContinueDragEventArgs e) => obs.OnNext(e);

                // QueryContinueDrag is attached to the control.
                _data.QueryContinueDrag += handler;
                return Disposable.Create(() => _data.QueryContinueDrag -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Mouse moves inside the bounds of
        /// this element. This event is used mainly for custom cursors.
        /// </summary>
        public IObservable<QueryCursorEventArgs> QueryCursor
            => Observable.Create<QueryCursorEventArgs>(obs =>
            {
                // Setting Cursor on these args, and marking them handled, during OnNext decides
                // the pointer shown over the control.
                void handler(object sender, QueryCursorEventArgs e) => obs.OnNext(e);

                // QueryCursor is attached to the control.
                _data.QueryCursor += handler;
                return Disposable.Create(() => _data.QueryCursor -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.StylusButton is pressed over this
        /// element while the associated System.Windows.Input.Stylus has logical
        /// focus.
        /// </summary>
        public IObservable<StylusButtonEventArgs> StylusButtonDown
            => Observable.Create<StylusButtonEventArgs>(obs =>
            {
                // StylusButtonDown is a bubbling stylus event.
                void handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);

                // StylusButtonDown is attached to the control.
                _data.StylusButtonDown += handler;
                return Disposable.Create(() => _data.StylusButtonDown -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.StylusButton is released over this
        /// element while the associated System.Windows.Input.Stylus has logical
        /// focus.
        /// </summary>
        public IObservable<StylusButtonEventArgs> StylusButtonUp
            => Observable.Create<StylusButtonEventArgs>(obs =>
            {
                // StylusButtonUp pairs with StylusButtonDown.
                void handler(object sender, StylusButtonEventArgs e) => obs.OnNext(e);

                // StylusButtonUp is attached to the control.
                _data.StylusButtonUp += handler;
                return Disposable.Create(() => _data.StylusButtonUp -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus touches the Tablet PC display
        /// over this element.
        /// </summary>
        public IObservable<StylusDownEventArgs> StylusDown
            => Observable.Create<StylusDownEventArgs>(obs =>
            {
                // StylusDown carries tap count data in its args.
                void handler(object sender, StylusDownEventArgs e) => obs.OnNext(e);

                // StylusDown is attached to the control.
                _data.StylusDown += handler;
                return Disposable.Create(() => _data.StylusDown -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus moves over this element.
        /// </summary>
        public IObservable<StylusEventArgs> StylusEnter
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusEnter is a direct event that does not bubble.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusEnter is attached to the control.
                _data.StylusEnter += handler;
                return Disposable.Create(() => _data.StylusEnter -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus is moved while over this
        /// element.
        /// </summary>
        public IObservable<StylusEventArgs> StylusInAirMove
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusInAirMove fires at input rate.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusInAirMove is attached to the control.
                _data.StylusInAirMove += handler;
                return Disposable.Create(() => _data.StylusInAirMove -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus comes within the detectable
        /// range (within about 1 cm) of a tablet.
        /// </summary>
        public IObservable<StylusEventArgs> StylusInRange
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusInRange pairs with StylusOutOfRange.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusInRange is attached to the control.
                _data.StylusInRange += handler;
                return Disposable.Create(() => _data.StylusInRange -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus leaves this element.
        /// </summary>
        public IObservable<StylusEventArgs> StylusLeave
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusLeave is a direct event that does not bubble.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusLeave is attached to the control.
                _data.StylusLeave += handler;
                return Disposable.Create(() => _data.StylusLeave -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus moves while making contact
        /// with an active Tablet.
        /// </summary>
        public IObservable<StylusEventArgs> StylusMove
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusMove fires at input rate.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusMove is attached to the control.
                _data.StylusMove += handler;
                return Disposable.Create(() => _data.StylusMove -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus is no longer detectable
        /// within range above the tablet.
        /// </summary>
        public IObservable<StylusEventArgs> StylusOutOfRange
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusOutOfRange pairs with StylusInRange.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusOutOfRange is attached to the control.
                _data.StylusOutOfRange += handler;
                return Disposable.Create(() => _data.StylusOutOfRange -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus is a gesture event.
        /// </summary>
        public IObservable<StylusSystemGestureEventArgs> StylusSystemGesture
            => Observable.Create<StylusSystemGestureEventArgs>(obs =>
            {
                // The SystemGesture value in these args identifies the gesture.
                void handler(object sender, StylusSystemGestureEventArgs e) => obs.OnNext(e);

                // StylusSystemGesture is attached to the control.
                _data.StylusSystemGesture += handler;
                return Disposable.Create(() => _data.StylusSystemGesture -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.Stylus is raised off the Tablet PC
        /// display over this element.
        /// </summary>
        public IObservable<StylusEventArgs> StylusUp
            => Observable.Create<StylusEventArgs>(obs =>
            {
                // StylusUp pairs with StylusDown.
                void handler(object sender, StylusEventArgs e) => obs.OnNext(e);

                // StylusUp is attached to the control.
                _data.StylusUp += handler;
                return Disposable.Create(() => _data.StylusUp -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.Input.TextComposition occurs when the
        /// element has focus.
        /// </summary>
        public IObservable<TextCompositionEventArgs> TextInput
            => Observable.Create<TextCompositionEventArgs>(obs =>
            {
                // TextInput bubbles. Text already handled by an inner text box never reaches this
                // handler.
                void handler(object sender, TextCompositionEventArgs e) => obs.OnNext(e);

                // TextInput is attached to the control.
                _data.TextInput += handler;
                return Disposable.Create(() => _data.TextInput -= handler);
            });
        /// <summary>
        /// Occurs when a contact with a touch screen is detected within the
        /// bounds of this element.
        /// </summary>
        public IObservable<TouchEventArgs> TouchDown
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // TouchDown starts a touch sequence that ends with TouchUp for the same device.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // TouchDown is attached to the control.
                _data.TouchDown += handler;
                return Disposable.Create(() => _data.TouchDown -= handler);
            });
        /// <summary>
        /// Occurs when the position of a contact with a touch screen moves
        /// within the bounds of this element.
        /// </summary>
        public IObservable<TouchEventArgs> TouchEnter
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // TouchEnter is raised per touch device.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // TouchEnter is attached to the control.
                _data.TouchEnter += handler;
                return Disposable.Create(() => _data.TouchEnter -= handler);
            });
        /// <summary>
        /// Occurs when a contact with a touch screen moves out of the bounds of
        /// this element.
        /// </summary>
        public IObservable<TouchEventArgs> TouchLeave
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // TouchLeave is raised per touch device.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // TouchLeave is attached to the control.
                _data.TouchLeave += handler;
                return Disposable.Create(() => _data.TouchLeave -= handler);
            });
        /// <summary>
        /// Occurs when a change occurs with a contact of a touch screen within
        /// the bounds of this element.
        /// </summary>
        public IObservable<TouchEventArgs> TouchMove
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // TouchMove fires at input rate.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // TouchMove is attached to the control.
                _data.TouchMove += handler;
                return Disposable.Create(() => _data.TouchMove -= handler);
            });
        /// <summary>
        /// Occurs when a contact (such as a finger, stylus tip, and so forth)
        /// with a touch screen is lost.
        /// </summary>
        public IObservable<TouchEventArgs> TouchUp
            => Observable.Create<TouchEventArgs>(obs =>
            {
                // TouchUp ends the sequence for one touch device.
                void handler(object sender, TouchEventArgs e) => obs.OnNext(e);

                // TouchUp is attached to the control.
                _data.TouchUp += handler;
                return Disposable.Create(() => _data.TouchUp -= handler);
            });
        /// <summary>
        /// Occurs immediately before any context menu that is defined on the base
        /// class is closed.
        /// </summary>
        public IObservable<ContextMenuEventArgs> ContextMenuClosing
            => Observable.Create<ContextMenuEventArgs>(obs =>
            {
                // ContextMenuClosing pairs with ContextMenuOpening.
                void handler(object sender, ContextMenuEventArgs e) => obs.OnNext(e);

                // ContextMenuClosing is attached to the control.
                _data.ContextMenuClosing += handler;
                return Disposable.Create(() => _data.ContextMenuClosing -= handler);
            });
        /// <summary>
        /// Occurs when any context menu that is defined on the base class opens.
        /// </summary>
        public IObservable<ContextMenuEventArgs> ContextMenuOpening
            => Observable.Create<ContextMenuEventArgs>(obs =>
            {
                // Marking ContextMenuOpening handled during OnNext stops the menu from opening.
                void handler(object sender, ContextMenuEventArgs e) => obs.OnNext(e);

                // ContextMenuOpening is attached to the control.
                _data.ContextMenuOpening += handler;
                return Disposable.Create(() => _data.ContextMenuOpening -= handler);
            });
        /// <summary>
        /// Occurs when the value of the
        /// <see cref="P:FrameworkElement.DataContext" /> property changes.
        /// </summary>
        public IObservable<DependencyPropertyChangedEventArgs> DataContextChanged
            => Observable.Create<DependencyPropertyChangedEventArgs>(obs =>
            {
                // DataContextChanged also fires when an inherited DataContext changes on an
                // ancestor.
                void handler(object sender, DependencyPropertyChangedEventArgs e) => obs.OnNext(e);

                // DataContextChanged is attached to the control.
                _data.DataContextChanged += handler;
                return Disposable.Create(() => _data.DataContextChanged -= handler);
            });
        /// <summary>
        /// Occurs during initialization, which occurs after property values that
        /// are specified in XAML markup are set.
        /// </summary>
        public IObservable<System.EventArgs> Initialized
            => Observable.Create<System.EventArgs>(obs =>
            {
                // Initialized fires once per element and is not replayed. Subscribing after it has
                // fired yields nothing.
                void handler(object sender, System.EventArgs e) => obs.OnNext(e);

                // Initialized is attached to the control.
                _data.Initialized += handler;
                return Disposable.Create(() => _data.Initialized -= handler);
            });
        /// <summary>
        /// Occurs when a System.Windows.FrameworkElement has been constructed and
        /// added to the object tree.
        /// </summary>
        public IObservable<RoutedEventArgs> Loaded
            => Observable.Create<RoutedEventArgs>(obs =>
            {
                // Loaded can fire more than once when the control is removed and re-added to a
                // tree. Logic that should run once needs Take(1).
                void handler(object sender, RoutedEventArgs e) => obs.OnNext(e);

                // Loaded is attached to the control.
                _data.Loaded += handler;
                return Disposable.Create(() => _data.Loaded -= handler);
            });
        /// <summary>
        /// Occurs when a request is made to bring an element into view inside a
        /// scrolling object.
        /// </summary>
        public IObservable<RequestBringIntoViewEventArgs> RequestBringIntoView
            => Observable.Create<RequestBringIntoViewEventArgs>(obs =>
            {
                // Marking RequestBringIntoView handled stops enclosing scroll viewers from
                // scrolling to the control.
                void handler(object sender, RequestBringIntoViewEventArgs e) => obs.OnNext(e);

                // RequestBringIntoView is attached to the control.
                _data.RequestBringIntoView += handler;
                return Disposable.Create(() => _data.RequestBringIntoView -= handler);
            });
        /// <summary>
        /// Occurs when either the <see cref="P:FrameworkElement.ActualHeight" />
        /// or <see cref="P:FrameworkElement.ActualWidth" />
        /// properties change value on a FrameworkElement.
        /// </summary>
        public IObservable<SizeChangedEventArgs> SizeChanged
            => Observable.Create<SizeChangedEventArgs>(obs =>
            {
                // SizeChanged args report which of width and height changed, along with the
                // previous and new sizes.
                void handler(object sender, SizeChangedEventArgs e) => obs.OnNext(e);

                // SizeChanged is attached to the control.
                _data.SizeChanged += handler;
                return Disposable.Create(() => _data.SizeChanged -= handler);
            });
        /// <summary>
        /// Occurs when a data transfer has transferred values from the
        /// binding target to the binding source.
        /// </summary>
        public IObservable<DataTransferEventArgs> SourceUpdated
            => Observable.Create<DataTransferEventArgs>(obs =>
            {
                // SourceUpdated only fires for bindings that set NotifyOnSourceUpdated.
                void handler(object sender, DataTransferEventArgs e) => obs.OnNext(e);

                // SourceUpdated is attached to the control.
                _data.SourceUpdated += handler;
                return Disposable.Create(() => _data.SourceUpdated -= handler);
            });
        /// <summary>
        /// Occurs when a data transfer has transferred values from the
        /// binding source to the binding target, typically due to a change in
        /// the value of the binding source.
        /// </summary>
        public IObservable<DataTransferEventArgs> TargetUpdated
            => Observable.Create<DataTransferEventArgs>(obs =>
            {
                // TargetUpdated only fires for bindings that set NotifyOnTargetUpdated.
                void handler(object sender, DataTransferEventArgs e) => obs.OnNext(e);

                // TargetUpdated is attached to the control.
                _data.TargetUpdated += handler;
                return Disposable.Create(() => _data.TargetUpdated -= handler);
            });
        /// <summary>
        /// Occurs immediately before any ToolTips that are defined on the base
        /// class are closed.
        /// </summary>
        public IObservable<ToolTipEventArgs> ToolTipClosing
            => Observable.Create<ToolTipEventArgs>(obs =>
            {
                // ToolTipClosing pairs with ToolTipOpening.
                void handler(object sender, ToolTipEventArgs e) => obs.OnNext(e);

                // ToolTipClosing is attached to the control.
                _data.ToolTipClosing += handler;
                return Disposable.Create(() => _data.ToolTipClosing -= handler);
            });
        /// <summary>
        /// Occurs when any ToolTip that is defined on the base class is opened.
        /// </summary>
        public IObservable<ToolTipEventArgs> ToolTipOpening
            => Observable.Create<ToolTipEventArgs>(obs =>
            {
                // Marking ToolTipOpening handled during OnNext stops the tooltip from showing.
                void handler(object sender, ToolTipEventArgs e) => obs.OnNext(e);

                // ToolTipOpening is attached to the control.
                _data.ToolTipOpening += handler;
                return Disposable.Create(() => _data.ToolTipOpening -= handler);
            });
        /// <summary>
        /// Occurs when this object is no longer connected to the main object tree.
        /// </summary>
        public IObservable<RoutedEventArgs> Unloaded
            => Observable.Create<RoutedEventArgs>(obs =>
            {
                // Unloaded does not detach this handler. The subscription stays active, and keeps
                // the subscriber reachable through the control, until it is disposed.
                void handler(object sender, RoutedEventArgs e) => obs.OnNext(e);

                // Unloaded is attached to the control.
                _data.Unloaded += handler;
                return Disposable.Create(() => _data.Unloaded -= handler);
            });
        /// <summary>
        /// Occurs when the same System.Windows.Input.Mouse is clicked twice over
        /// the same System.Windows.Controls.Control within the system's double
        /// click time.
        /// </summary>
        public IObservable<MouseButtonEventArgs> MouseDoubleClick
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // The second click of a double click still raises MouseDown and
                // MouseLeftButtonDown as well, so subscribers to both streams see that click
                // twice.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // MouseDoubleClick is attached to the control.
                _data.MouseDoubleClick += handler;
                return Disposable.Create(() => _data.MouseDoubleClick -= handler);
            });

        /// <summary>
        /// Occurs when any System.Windows.Input.MouseButton is pressed twice over
        /// the same System.Windows.Controls.Control within the system's double
        /// click time.
        /// </summary>
        public IObservable<MouseButtonEventArgs> PreviewMouseDoubleClick
            => Observable.Create<MouseButtonEventArgs>(obs =>
            {
                // PreviewMouseDoubleClick comes before MouseDoubleClick for the same click.
                void handler(object sender, MouseButtonEventArgs e) => obs.OnNext(e);

                // PreviewMouseDoubleClick is attached to the control.
                _data.PreviewMouseDoubleClick += handler;
                return Disposable.Create(() => _data.PreviewMouseDoubleClick -= handler);
            });

        /// <summary>
        /// Occurs when the filter text changes.
        /// </summary>
        public IObservable<FilterTextChangedEventArgs> FilterTextChanged => Observable.Create<FilterTextChangedEventArgs>(obs =>
        {
            // FilterTextChanged is the control's own event. Its args type comes from this
            // library's EventArgs namespace, not from WPF.
            void handler(object sender, FilterTextChangedEventArgs e) => obs.OnNext(e);

            // Like the WPF events above, FilterTextChanged is attached once per subscription.
            _data.FilterTextChanged += handler;
            // Disposal removes only this subscriber's handler.
            return Disposable.Create(() => _data.FilterTextChanged -= handler);
        });

        /// <summary>
        /// Occurs when the selected items collection changed.
        /// </summary>
        public IObservable<SelectedItemsChangedEventArgs> SelectedItemsChanged => Observable.Create<SelectedItemsChangedEventArgs>(obs =>
        {
            // SelectedItemsChanged is the control's own event. Values arrive synchronously on
            // whichever thread the control raises it.
            void handler(object sender, SelectedItemsChangedEventArgs e) => obs.OnNext(e);

            // SelectedItemsChanged is attached once per subscription.
            _data.SelectedItemsChanged += handler;
            // Disposal removes only this subscriber's handler. The stream never completes, even
            // when the selection is cleared.
            return Disposable.Create(() => _data.SelectedItemsChanged -= handler);
        });
    }
}
