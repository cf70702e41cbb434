/*
 * Wraps one drawable shape on the designer surface and drives it through a Stateless state machine
 * whose entry and exit actions call the shape's behaviors. The constructor builds a child Unity
 * container and registers the mode's style, the mode state, the origin and the element itself. It
 * then resolves the view, properties and shape by the mode's name, takes the behaviors from the
 * shape, and fires StartDragging so every new element begins in Drawing. Public commands only fire
 * triggers. CopyTo and RestoreFrom share one binary layout, and FromLegacy builds elements from
 * imported legacy objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common.Logging;
using Microsoft.Practices.Unity;
using Neodynamic.WPF;
using Stateless;
using LandeVio.Core.Helpers;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Designer.Behaviors;
using LandeVio.UI.Designer.Containers;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Thumbs;
using Rect = System.Windows.Rect;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Owns a child container and drops all of its references on Dispose; the debugger shows the
    /// runtime type name of the wrapped shape.
    /// </summary>
    [DebuggerDisplay("DesignerElement({ShapeName})")]
    public sealed class DesignerElement : IDesignerElement, IDisposable, INotifyPropertyChanged
    {
        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the mode after ToRegisteredMode, so CopyTo writes a mode that RestoreFrom can
        /// resolve again.
        /// </summary>
        private readonly DrawingModes _mode;

        /// <summary>
        /// A child of the caller's container, so the per-element registrations below stay out of
        /// the parent. The element owns it and disposes it.
        /// </summary>
        private IUnityContainer _container;
        private IBasicBehavior _basicBehavior;
        private IDrawBehavior _drawBehavior;
        /// <summary>
        /// Move, resize, rotate and transform behaviors may be null. The state machine guards their
        /// triggers on null, and the Is… properties read null as "not supported".
        /// </summary>
        private IMoveBehavior _moveBehavior;
        private IResizeBehavior _resizeBehavior;
        private IRotateBehavior _rotateBehavior;
        private ITransformBehavior _transformBehavior;
        private DesignerView _designerView;

        private StateMachine<State, Trigger> _stateMachine;
        /// <summary>
        /// Typed trigger handles that carry arguments into entry actions. ConfigStates creates them
        /// before any OnEntryFrom that uses them.
        /// </summary>
        private StateMachine<State, Trigger>.TriggerWithParameters<ResizeThumb> _resizeParam;
        private StateMachine<State, Trigger>.TriggerWithParameters<Point> _moveParam;
        private StateMachine<State, Trigger>.TriggerWithParameters<Point, Point> _resizeMoveParam;
        private StateMachine<State, Trigger>.TriggerWithParameters<double> _rotateAngleParam;
        private StateMachine<State, Trigger>.TriggerWithParameters<FormatOptions, object> _formatParam;
        private StateMachine<State, Trigger>.TriggerWithParameters<Orientation> _scaleParam;

        private bool _disposed;
        public event PropertyChangedEventHandler PropertyChanged;

        public DesignerElement(DrawingModes mode, Point origin, IUnityContainer iocContainer, object modeState = null)
        {
            // Legacy, ribbon and type-change modes name the registered mode they stand for.
            mode = mode.ToRegisteredMode();
            _mode = mode;
            // All registrations that follow go into this child, not into iocContainer.
            _container = iocContainer.CreateChildContainer();

            // if a style key if passed in then get the corresponding style and register this element scope
            // style to inject into the origin style
            if (mode != DrawingModes.None)
            {
                // The style is resolved by the mode's name and registered again without a name, so
                // later resolutions in this child get it.
                var style = _container.Resolve<Style>(mode.ToString());
                _container.RegisterInstance(style);
            }

            // A null modeState registers Lang.TemplateDesign as the string instance. Any other
            // value is cast with as, so a non-string registers null.
            if (modeState == null)
                _container.RegisterInstance(Lang.TemplateDesign);
            else
                _container.RegisterInstance(modeState as string);

            /////////////////////////////////////////////////////////////////////////////////////////////////////
            /// Resolve all the components required to drive this element and bring it to life
            /////////////////////////////////////////////////////////////////////////////////////////////////////

            // create the behaviors
            _container.RegisterInstance(origin);

            // get the view to attach the element to, required by a resize behavior
            _container.RegisterInstance<IDesignerElement>(this);
            // The origin and this element are registered before this call, so the view and
            // everything resolved after it can have them injected.
            _designerView = _container.Resolve<DesignerView>();

            // The properties are registered before the shape is resolved, so the shape resolved
            // under the same mode name can receive this instance.
            var properties = _container.Resolve<ShapeBasicProperties>(mode.ToString());
            _container.RegisterInstance(properties);
            var shape = _container.Resolve<ISimpleShape>(mode.ToString());

            // The basic and draw behaviors are used with no null checks below, so every shape must
            // supply both.
            _basicBehavior = shape.GetBehavior<IBasicBehavior>();
            _drawBehavior = shape.GetBehavior<IDrawBehavior>();
            _moveBehavior = shape.GetBehavior<IMoveBehavior>();
            _resizeBehavior = shape.GetBehavior<IResizeBehavior>();
            _rotateBehavior = shape.GetBehavior<IRotateBehavior>();
            _transformBehavior = shape.GetBehavior<ITransformBehavior>();
            // Create runs here, before the state machine exists. The Deleted to Unselected
            // transition calls it again on Undelete.
            _basicBehavior.Create();

            // Invalid permits only StartDragging, which ConfigStates fires at its end.
            _stateMachine = new StateMachine<State, Trigger>(State.Invalid);

            ConfigStates();

            // when this state machine gets an unhandled trigger then it bubbles up to his delegate
            // not really designed to handle error messages, but we can log these messages so we can see
            // what trigger it couldn't handle
            _stateMachine.OnUnhandledTrigger((state, trigger) => Log.Warn(m => m("Cannot handle {0} from state {1}", trigger, state)));
        }

        private void ConfigStates()
        {
            // Trigger parameters must be declared before any Configure call that passes them to
            // OnEntryFrom.
            _resizeParam = _stateMachine.SetTriggerParameters<ResizeThumb>(Trigger.Resize);
            _moveParam = _stateMachine.SetTriggerParameters<Point>(Trigger.MouseMove);
            _resizeMoveParam = _stateMachine.SetTriggerParameters<Point, Point>(Trigger.ResizeMove);
            _rotateAngleParam = _stateMachine.SetTriggerParameters<double>(Trigger.RotateMove);
            _formatParam = _stateMachine.SetTriggerParameters<FormatOptions, object>(Trigger.Format);
            _scaleParam = _stateMachine.SetTriggerParameters<Orientation>(Trigger.ScaleTransform);

            // The machine's life cycle is Invalid to Drawing to Selected, then out to Moving,
            // Resizing, Rotating or Transforming and back through Complete. Deleted and Unselected
            // hang off Selected.
            _stateMachine.Configure(State.Invalid)
                .Permit(Trigger.StartDragging, State.Drawing);

            // we start in the "create" state which is Dragging: we create this element inside of a
            // mouse down, move, mouse up sequence.  During this sequence we call "Create"
            // When the mouse is up (mouse down < mouse move -> -> ->, mouse up) then we call "Complete"
            // to stop the creation dragging action
            _stateMachine.Configure(State.Drawing)
                .Permit(Trigger.Complete, State.Selected)
                .Permit(Trigger.Delete, State.Deleted)
                .PermitReentry(Trigger.MouseMove)
                .PermitReentry(Trigger.AddPoint)
                .OnEntryFrom(Trigger.StartDragging, () => _drawBehavior.DrawBegin())
                .OnEntryFrom(_moveParam, p => _drawBehavior.DrawTo(p))
                .OnEntryFrom(Trigger.AddPoint, trans => _drawBehavior.AddPoint())
                .OnExitTo(State.Selected, t => _drawBehavior.DrawEnd());

            // OnEntry runs on every entry into Selected: Complete from a gesture, Format reentry
            // and Select. Each of these calls _basicBehavior.Select. A trigger whose behavior is
            // null is ignored instead of going unhandled, so no warning is logged. Stray move and
            // Complete triggers are also ignored here.
            _stateMachine.Configure(State.Selected)
                .Permit(Trigger.Delete, State.Deleted)
                .Permit(Trigger.Unselect, State.Unselected)
                .PermitReentry(Trigger.Format)
                .OnEntryFrom(_formatParam, (p, v) => _basicBehavior.Format(p, v))
                .PermitIf(Trigger.ScaleTransform, State.Transforming, () => _transformBehavior != null)
                .IgnoreIf(Trigger.ScaleTransform, () => _transformBehavior == null)
                .PermitIf(Trigger.Resize, State.Resizing, () => _resizeBehavior != null)
                .IgnoreIf(Trigger.Resize, () => _resizeBehavior == null)
                .PermitIf(Trigger.Rotate, State.Rotating, () => _rotateBehavior != null)
                .IgnoreIf(Trigger.Rotate, () => _rotateBehavior == null)
                .PermitIf(Trigger.Move, State.Moving, () => _moveBehavior != null)
                .IgnoreIf(Trigger.Move, () => _moveBehavior == null)
                .OnEntry(() => _basicBehavior.Select())
                .Ignore(Trigger.MouseMove)
                .Ignore(Trigger.ResizeMove)
                .Ignore(Trigger.RotateMove)
                .Ignore(Trigger.Complete);

            // Transforming is a substate of Selected, so triggers it does not configure, such as
            // Delete, fall through to Selected. Leaving it does not enter Selected again, so
            // OnExit calls Select itself.
            _stateMachine.Configure(State.Transforming)
                .SubstateOf(State.Selected)
                .Permit(Trigger.Complete, State.Selected)
                .PermitReentry(Trigger.ScaleTransform)
                .OnEntryFrom(_scaleParam, p => _transformBehavior.ScaleTransform(p))
                .OnExit(() => _basicBehavior.Select());

            // MouseMove reenters Moving, and each reentry passes the delta to MoveTo. MoveEnd runs
            // only on exit to Selected.
            _stateMachine.Configure(State.Moving)
                .Permit(Trigger.Complete, State.Selected)
                .PermitReentry(Trigger.MouseMove)
                .OnEntryFrom(Trigger.Move, () => _moveBehavior.MoveBegin())
                .OnEntryFrom(_moveParam, p => _moveBehavior.MoveTo(p))
                .OnExitTo(State.Selected, t => _moveBehavior.MoveEnd());

            // Resize carries the grabbed thumb into ResizeBegin. Each ResizeMove reenters with the
            // delta and absolute points for ResizeTo.
            _stateMachine.Configure(State.Resizing)
                .Permit(Trigger.Complete, State.Selected)
                .PermitReentry(Trigger.ResizeMove)
                .OnEntryFrom(_resizeParam, t => _resizeBehavior.ResizeBegin(t))
                .OnEntryFrom(_resizeMoveParam, (delta, a) => _resizeBehavior.ResizeTo(delta, a))
                .OnExitTo(State.Selected, t => _resizeBehavior.ResizeEnd());

            // Move leads straight from Rotating to Moving. RotateEnd is tied to the exit to
            // Selected, so it does not run on that path.
            _stateMachine.Configure(State.Rotating)
                .Permit(Trigger.Complete, State.Selected)
                .Permit(Trigger.Move, State.Moving)
                .PermitReentry(Trigger.RotateMove)
                .OnEntryFrom(Trigger.Rotate, () => _rotateBehavior.RotateBegin())
                .OnEntryFrom(_rotateAngleParam, a => _rotateBehavior.RotateTo(a))
                .OnExitTo(State.Selected, t => _rotateBehavior.RotateEnd());

            // Entering Deleted removes the shape through the basic behavior and asks the view to
            // unselect and delete this element. Undelete rebuilds it with Create and lands in
            // Unselected, not Selected.
            _stateMachine.Configure(State.Deleted)
                .Permit(Trigger.Undelete, State.Unselected)
                .OnEntry(() =>
                {
                    _basicBehavior.Delete();
                    _designerView.UnselectElementAndDelete( this );
                })
                .OnExitTo(State.Unselected, t => _basicBehavior.Create());

            // Unselected accepts only Select and Delete. Any other trigger goes to the unhandled
            // handler and is logged.
            _stateMachine.Configure(State.Unselected)
                .Permit(Trigger.Select, State.Selected)
                .Permit(Trigger.Delete, State.Deleted)
                .OnEntry(() => _basicBehavior.Unselect());

            // Fired during construction, so DrawBegin runs before the constructor returns. Callers
            // then feed MouseMove or AddPoint, then Complete.
            _stateMachine.Fire(Trigger.StartDragging);
        }

        /// <summary>
        /// Returns the IsDirty property from the shape
        /// </summary>
        public bool IsDirty
        {
            get { return Shape.IsDirty; }
            set { Shape.IsDirty = value; }
        }

        public bool IsOnTemplate { get { return Shape.IsOnTemplate; } }
        public string ShapeName { get { return _basicBehavior.Shape.GetType().Name; } }
        public ISimpleShape Shape { get { return _basicBehavior.Shape; } }
        public Size Size { get { return Shape.Size; } }
        public bool IsClipped { get { return Shape.IsClipped; } }
        public bool IsGrouped { get { return Shape is GroupShape; } }
        public bool IsGroupable { get { return !IsGrouped; } }
        public bool IsRubberband { get { return Shape is SimpleRubberband; } }
        public bool IsRotatable { get { return _rotateBehavior != null; } }
        public bool IsSelectable { get { return Shape.IsHitTestVisible; } set { Shape.IsHitTestVisible = value; } }
        /// <summary>
        /// Compares the exact state, so this is false while Transforming, Moving, Resizing or
        /// Rotating.
        /// </summary>
        public bool IsSelected { get { return _stateMachine.State == State.Selected; } }
        /// <summary>
        /// Every state other than Deleted counts as visible, including Invalid, Drawing and
        /// Unselected.
        /// </summary>
        public bool IsVisible { get { return _stateMachine.State != State.Deleted; } }
        public bool IsShowFieldCodes
        {
            get { return Shape.IsShowFieldCodes; }
            set { Shape.IsShowFieldCodes = value; }
        }

        public bool IsTransformable { get { return _transformBehavior != null; } }
        public ITransformBehavior TransformBehavior { get { return _transformBehavior;  } }
        /// <summary>
        /// True whenever the resize behavior is anything other than LineResizeBehavior, including
        /// when it is null.
        /// </summary>
        public bool SupportsResizeDuringMultipleSelect { get { return !(_resizeBehavior is LineResizeBehavior); } }
        public bool IsDrawing { get { return _drawBehavior.IsDrawing; } }
        /// <summary>
        /// Casts Shape.Properties directly, so it throws if the properties are not
        /// ShapeBasicProperties.
        /// </summary>
        public bool DoNotPrint { get { return ((ShapeBasicProperties)Shape.Properties).DoNotPrint; } }

        public DrawState DrawState
        {
            get { return _drawBehavior.DrawState; }
        }

        public bool IsZeroSizeElement
        {
            get { return Shape.IsZeroSizeElement; }
        }

        public bool RequireMouseDownForDraw
        {
            get
            {
                // Only two-point drawing can demand a held mouse button. Every other draw behavior
                // reports false.
                var drawBehavior = _drawBehavior as TwoPointDrawBehavior;
                if (drawBehavior == null) return false;
                return drawBehavior.RequireMouseDownForDraw;
            }
        }

        public FontFamily FontFamily
        {
            get
            {
                // Tries each text-bearing shape type in turn and returns the first matching
                // properties' font. It returns null when the shape is none of these or its
                // properties have another type.
                var textConstant = Shape as TextConstantShape;
                if (textConstant != null)
                {
                    var props = textConstant.Properties as TextConstantProperties;
                    if (props != null) return props.FontFamily;
                }

                var textTable = Shape as TextTableShape;
                if (textTable != null)
                {
                    var props = textTable.Properties as TextCommonProperties;
                    if (props != null) return props.FontFamily;
                }

                var barcodeOnTextConst = Shape as TextOnAPathConstantShape;
                if (barcodeOnTextConst != null)
                {
                    var props = barcodeOnTextConst.Properties as TextOnAPathConstantProperties;
                    if (props != null) return props.FontFamily;
                }

                var barcodeConst = Shape as BarcodeConstantShape;
                if (barcodeConst != null)
                {
                    var props = barcodeConst.Properties as BarcodeConstantProperties;
                    if (props != null) return props.FontFamily;
                }

                return null;
            }
        }

        public double FontSize
        {
            get
            {
                var textConstant = Shape as TextConstantShape;
                if (textConstant != null)
                {
                    var props = textConstant.Properties as TextConstantProperties;
                    if (props != null) return props.FontSize;
                }

                var textTable = Shape as TextTableShape;
                if (textTable != null)
                {
                    var props = textTable.Properties as TextCommonProperties;
                    if (props != null) return props.FontSize;
                }

                var barcodeOnTextConst = Shape as TextOnAPathConstantShape;
                if (barcodeOnTextConst != null)
                {
                    var props = barcodeOnTextConst.Properties as TextOnAPathConstantProperties;
                    if (props != null) return props.FontSize;
                }

                var barcodeConst = Shape as BarcodeConstantShape;
                if (barcodeConst != null)
                {
                    var props = barcodeConst.Properties as BarcodeConstantProperties;
                    if (props != null) return props.FontSize;
                }

                // NaN rather than 0 marks "no font size" for shapes without text properties.
                return Double.NaN;
            }
        }

        public bool IsBold
        {
            get
            {
                // True when any of the helper checks finds a weight heavier than Normal. Each
                // helper returns false for shapes it does not handle, so the first matching shape
                // type decides.
                return CheckTextCommonProps(p => 
                    p.FontWeight > FontWeights.Normal) ||
                    CheckBarcodeProps(p =>
                    p.FontWeight > FontWeights.Normal) ||
                    CheckTextOnAPathProps(p =>
                    p.FontWeight > FontWeights.Normal) ||
                    CheckBarcodeProps(p =>
                    p.FontWeight > FontWeights.Normal);
            }
        }

        public bool IsItalic
        {
            get
            {
                return CheckTextCommonProps(p =>
                    p.FontStyle == FontStyles.Italic) ||
                    CheckBarcodeProps(p =>
                    p.FontStyle == FontStyles.Italic) ||
                    CheckTextOnAPathProps(p =>
                    p.FontStyle == FontStyles.Italic) ||
                    CheckBarcodeProps(p =>
                    p.FontStyle == FontStyles.Italic);
            }
        }

        public bool IsUnderline
        {
            // Only constant-text and table-text shapes can report underline; barcode and
            // text-on-path shapes always give false.
            get { return CheckTextCommonProps(p => p.IsUnderline); }
        }

        public bool IsStrikethrough
        {
            get { return CheckTextCommonProps(p => p.IsStrikethrough); }
        }

        public bool IsTextAlignmentLeft
        {
            get
            {
                // Text shapes compare their horizontal text alignment, and barcode shapes compare
                // their barcode alignment. For other shapes all three alignment properties are
                // false.
                return CheckTextCommonProps( p => 
                    p.HorizontalAlignment == TextAlignment.Left) ||
                    CheckBarcodeProps(p =>
                    p.BarcodeAlignment == BarcodeAlignment.Left);
            }
        }

        public bool IsTextAlignmentCenter
        {
            get
            {
                return CheckTextCommonProps(p =>
                    p.HorizontalAlignment == TextAlignment.Center) ||
                    CheckBarcodeProps(p =>
                    p.BarcodeAlignment == BarcodeAlignment.Center);
            }
        }

        public bool IsTextAlignmentRight
        {
            get
            {
                return CheckTextCommonProps(p =>
                    p.HorizontalAlignment == TextAlignment.Right) ||
                    CheckBarcodeProps(p =>
                    p.BarcodeAlignment == BarcodeAlignment.Right);
            }
        }

        public double RotationAngle
        {
            // Shapes without a rotate behavior report 0, which RotatedEndpoints and CopyTo then
            // use.
            get { return _rotateBehavior != null ? _rotateBehavior.Angle : 0; }
        }

        /// <summary>
        /// Each Check helper returns false unless the shape and its properties have the expected
        /// types, and only then evaluates the predicate.
        /// </summary>
        private bool CheckTextOnAPathProps(Predicate<TextOnAPathConstantProperties> predicate)
        {
            var cs = Shape as TextOnAPathConstantShape;
            if (cs != null)
            {
                var props = cs.Properties as TextOnAPathConstantProperties;
                if (props != null)
                    return predicate(props);
            }
            return false;
        }

        /// <summary>
        /// Constant-text and table-text shapes share TextCommonProperties, so one predicate serves
        /// both.
        /// </summary>
        private bool CheckTextCommonProps(Predicate<TextCommonProperties> predicate)
        {
            var tcs = Shape as TextConstantShape;
            if (tcs != null)
            {
                var props = tcs.Properties as TextCommonProperties;
                if (props != null)
                    return predicate(props);
            }

            var tts = Shape as TextTableShape;
            if (tts != null)
            {
                var props = tts.Properties as TextCommonProperties;
                if (props != null)
                    return predicate(props);
            }
            return false;
        }

        private bool CheckBarcodeProps(Predicate<BarcodeConstantProperties> predicate)
        {
            var bcs = Shape as BarcodeConstantShape;
            if (bcs != null)
            {
                var props = bcs.Properties as BarcodeConstantProperties;
                if (props != null)
                    return predicate(props);
            }
            return false;
        }

        public void Select()
        {
            // Select is only permitted from Unselected. From any other state the unhandled handler
            // logs a warning instead of throwing.
            _stateMachine.Fire(Trigger.Select);
        }

        public void Unselect()
        {
            _stateMachine.Fire(Trigger.Unselect);
        }

        /// <summary>
        /// Delete is permitted from Drawing, Selected, Transforming (through Selected) and
        /// Unselected. From Moving, Resizing or Rotating it is only logged.
        /// </summary>
        public void Delete()
        {
            _stateMachine.Fire(Trigger.Delete);
        }

        public void Undelete()
        {
            _stateMachine.Fire(Trigger.Undelete);
        }

        /// <summary>
        /// Runs a whole move in one call: Move enters Moving and calls MoveBegin, MouseMove
        /// reenters and calls MoveTo(delta), and Complete calls MoveEnd. Without a move behavior,
        /// Selected ignores all three triggers and nothing moves.
        /// </summary>
        public void QuickMove(Point delta)
        {
            StartMoving();
            MouseMove(delta);
            Complete();
        }

        public bool IntersectsWith(Rect selection)
        {
            return Shape.IntersectsWith(selection);
        }

        // Formats the given DesignerElement with the given formatting option and value
        // Uses the FormatOptions.None value to set all the appropiate text properties (like Bold, Strikethrough, etc.)
        public void Format(FormatOptions formatOption, object formatValue)
        {
            // Only Selected permits Format. Its reentry calls Format and then Select again.
            _stateMachine.Fire(_formatParam, formatOption, formatValue);
        }

        // Start a moving behavior (mouse move) on this element
        public void StartMoving()
        {
            _stateMachine.Fire(Trigger.Move);
        }

        public void StartResizing(ResizeThumb thumb)
        {
            // Starts a resize from Selected with the thumb being dragged. Resize is ignored when
            // the shape has no resize behavior.
            _stateMachine.Fire(_resizeParam, thumb);
        }

        public void StartRotating()
        {
            _stateMachine.Fire(Trigger.Rotate);
        }

        public void MouseMove(Point delta)
        {
            // The same trigger means different things by state: DrawTo while Drawing, MoveTo while
            // Moving. Selected ignores it.
            _stateMachine.Fire(_moveParam, delta);
        }

        public void ResizeMove(Point delta, Point absolute)
        {
            // Only Resizing acts on this. Selected ignores it, and other states log it as
            // unhandled.
            _stateMachine.Fire(_resizeMoveParam, delta, absolute);
        }

        public double GetRotateAngleFromCurrentMousePosition()
        {
            // Returns 0 outside Rotating, so callers get no angle unless StartRotating has run
            // first.
            return _stateMachine.IsInState(State.Rotating) ? _rotateBehavior.GetRotateAngleFromCurrentMousePosition() : 0;
        }

        public void SetRotateAngle(double angle)
        {
            // Only Rotating acts on this. Selected ignores it, so set an angle between
            // StartRotating and Complete.
            _stateMachine.Fire(_rotateAngleParam, angle);
        }

        public void ScaleTransform(Orientation orientation)
        {
            // From Selected this enters Transforming. Inside Transforming it reenters, each time
            // passing the orientation to ScaleTransform.
            _stateMachine.Fire(_scaleParam, orientation);
        }

        public void Invert()
        {
            _stateMachine.Fire(Trigger.Invert);
        }

        // Calls the Complete trigger which stops an move, resize or rotate.  This can be used
        // as part of a Move/Resize/Rotate sequence to complete it
        public void Complete()
        {
            // In Drawing this finishes creation with DrawEnd; in the gesture states it runs the
            // matching End call. Selected ignores it.
            _stateMachine.Fire(Trigger.Complete);
        }

        public void AddPoint()
        {
            // Only Drawing permits AddPoint, which reenters Drawing and calls the draw behavior's
            // AddPoint.
            _stateMachine.Fire(Trigger.AddPoint);
        }

        // rotates the current shape 90 degrees clockwise or counter clockwise. This
        // works delta independent; any change in the current angle is changed back towards
        // the proper 0, 90, etc value
        public void Rotate(RotationOptions direction)
        {
            // The angle is read from _rotateBehavior without a null check, so this needs
            // IsRotatable. Example: 95° right floors to 90 and targets 180, and 95° left ceils to
            // 180 and targets 90. An angle of -15 first becomes 345; right floors to 270 and
            // targets 360, left ceils to 360 and targets 270. An exact 90 gives 180 right and 0
            // left.
            int mod = (direction == RotationOptions.Right ? 1 : -1);

            // bump the angle up to get a position value from 0-360, it is desirable to always
            // rotate positive even if the current angle is negative.  

            double angle = _rotateBehavior.Angle < 0 ? _rotateBehavior.Angle + 360 : _rotateBehavior.Angle;

            // we check to see if you're already at some multiple of 90 degrees (including
            // an offset omst like -15, 20, etc).  If we think you're already at 90o based on
            // that offset then bump it to the nearest 90o value 

            var offset = (direction == RotationOptions.Right ? Math.Floor(angle / 90) * 90 : Math.Ceiling(angle / 90) * 90);

            // calc the target angle which is an increase or decrease of 90
            var targetAngle = offset + (90 * mod);

            // Applies the target as an absolute angle through the normal rotate sequence, so
            // RotateBegin, RotateTo and RotateEnd all run.
            StartRotating();
            SetRotateAngle(targetAngle);
            Complete();
        }

        private IEnumerable<Point> RotatedEndpoints
        {
            get
            {
                var rotatedEndpoints = new List<Point>();
               // The center is the middle of the unrotated box. For example, origin (10,20) with
               // size 100×50 gives center (60,45).
               Point center = new Point(
                    Shape.Origin.X + (Shape.Size.Width / 2),
                    Shape.Origin.Y + (Shape.Size.Height / 2));
                // The four corners, in order top-left, top-right, bottom-right, bottom-left, are
                // each passed through SetAngle about the center with the current rotation.
                rotatedEndpoints.Add(Shape.Origin.SetAngle(center, RotationAngle));
                rotatedEndpoints.Add(new Point(Shape.Origin.X + Size.Width, Shape.Origin.Y).SetAngle(center, RotationAngle));
                rotatedEndpoints.Add(new Point(Shape.Origin.X + Size.Width, Shape.Origin.Y + Size.Height).SetAngle(center, RotationAngle));
                rotatedEndpoints.Add(new Point(Shape.Origin.X, Shape.Origin.Y + Size.Height).SetAngle(center, RotationAngle));

                return rotatedEndpoints;
            }
        }

        public double TopEdge
        {
            // The four edge properties take the minimum or maximum over the rotated corners,
            // giving the axis-aligned bounds of the rotated box.
            get { return RotatedEndpoints.Min(b => b.Y); }
        }

        public double BottomEdge
        {
            get { return RotatedEndpoints.Max(b => b.Y); }
        }

        public double LeftEdge
        {
            get { return RotatedEndpoints.Min(b => b.X); }
        }

        public double RightEdge
        {
            get { return RotatedEndpoints.Max(b => b.X); }
        }

        public bool SupportsChangeType
        {
            get { return Shape.CanChangeType; }
        }

        // Serializes this DesignerElement state
        public byte[] CopyTo()
        {
            // Layout: mode as int, origin X and Y, width and height, angle (0 without a rotate
            // behavior), a flag, scale values when the flag is true, then the shape's own data.
            // RestoreFrom reads in exactly this order.
            using (var ms = new MemoryStream())
            {
                using (var writer = new BinaryWriter(ms))
                {
                    // write out the current origin, size and rotation
                    writer.Write((int)_mode);
                    writer.Write(Shape.Origin.X);
                    writer.Write(Shape.Origin.Y);
                    writer.Write(Shape.Size.Width);
                    writer.Write(Shape.Size.Height);
                    writer.Write(_rotateBehavior != null ? _rotateBehavior.Angle : 0d);

                    // The flag tells RestoreFrom whether scale values follow, so it depends on
                    // whether the shape has a transform behavior.
                    if (_transformBehavior != null)
                    {
                        writer.Write( true );
                        writer.Write( _transformBehavior.ScaleX );
                        writer.Write(_transformBehavior.ScaleY);
                    }
                    else
                    {
                        writer.Write( false );
                    }

                    // delegate to the shape itself to save off its properties
                    Shape.CopyTo(writer);

                    // The array is taken inside both using blocks, before the writer and stream
                    // are disposed.
                    return ms.ToArray();
                }
            }
        }

        // Deserializes DesignerElement back into memory
        public static IDesignerElement RestoreFrom(byte[] buffer, IUnityContainer iocContainer, bool offset = false)
        {
            using (var ms = new MemoryStream(buffer))
            {
                using (var reader = new BinaryReader(ms))
                {
                    // Reads fields in the same order CopyTo writes them. Any change to one side
                    // must be matched in the other.
                    var drawmode = (DrawingModes)reader.ReadInt32();

                    var originX = reader.ReadDouble();
                    var originY = reader.ReadDouble();

                    var origin = new Point(originX, originY);
                    // When offset is set, most shapes move 10 units right and down. Arrow,
                    // polyline, polygon, curve and freehand keep their origin.
                    if (offset)
                    {
                        switch (drawmode)
                        {
                            case DrawingModes.Arrow:
                            case DrawingModes.Polyline:
                            case DrawingModes.Polygon:
                            case DrawingModes.Curve:
                            case DrawingModes.Freehand:
                                break;
                            default:
                                origin.Y = origin.Y + 10;
                                origin.X = origin.X + 10;
                                break;
                        }
                    }

                    // The origin offset is applied before the remaining fields are read; it
                    // changes only the point passed to the constructor.
                    var width = reader.ReadDouble();
                    var height = reader.ReadDouble();
                    var angle = reader.ReadDouble();

                    var scaleTransform = false;
                    var scaleX = 1;
                    var scaleY = 1;

                    // Scale values are present only when the flag is true; otherwise both stay 1
                    // and no scale is applied.
                    if (reader.ReadBoolean())
                    {
                        scaleTransform = true;
                        scaleX = reader.ReadInt32();
                        scaleY = reader.ReadInt32();
                    }

                    // this creates an entirely new DesignerElement from a mode select, complete makes it selectable
                    // but there may be some points slightly off, e.g. circle doesn't keep the right size during resize
                    // the following SetWidthHeight makes sure any size issues are fixed
                    var newDesignerElement = new DesignerElement(drawmode, origin, iocContainer);
                    // Complete moves the new element from Drawing to Selected through DrawEnd
                    // before the size and shape data are applied.
                    newDesignerElement.Complete();
                    newDesignerElement.Shape.SetWidthHeight(width, height);
                    // The shape reads its own remaining data from the same reader, right after the
                    // header fields.
                    newDesignerElement.Shape.RestoreFrom(reader);

                    // now set the rotation after a complete is done
                    if (Math.Abs(angle - 0.0D) > .00001)
                    {
                        // An angle within 0.00001 of zero skips rotation. Otherwise the normal
                        // rotate sequence runs, leaving the element Selected.
                        newDesignerElement.StartRotating();
                        newDesignerElement.SetRotateAngle(angle);
                        newDesignerElement.Complete();
                    }

                    if (scaleTransform)
                    {
                        // Scale goes straight to the transform behavior, bypassing the state
                        // machine, so the element stays in Selected.
                        newDesignerElement._transformBehavior.ScaleTransform(scaleX, scaleY);
                    }

                    return newDesignerElement;
                }
            }
        }

        // convert a legacy GrObject into a DesignerElement
        public static IDesignerElement FromLegacy(GrObject obj, IUnityContainer iocContainer)
        {
            // create the designer element with a semi-nasty factory method and retrieve the shape
            // so we can configure the shape based on the actual imported data

            DrawingModes mode = ConvertModeFromLegacy(obj);

            // imported values
            var left = UoMHelper.UomToDip(obj.X);
            // Both coordinates go through UomToDip, the same conversion used for the sizes below.
            var top = UoMHelper.UomToDip(obj.Y);

            var point = new Point(left, top);

            // Legacy objects that are neither a Rect nor a Line keep a zero width and height.
            var width = 0d;
            var height = 0d;

            var rect = obj as LandeVio.Import.LegacyObjects.Rect;
            if (rect != null)
            {
                width = UoMHelper.UomToDip(rect.Width);
                height = UoMHelper.UomToDip(rect.Height);
            }

            var line = obj as Line;
            if (line != null)
            {
                // A line's size is the absolute converted span between its start and end, so a
                // line drawn right to left still gets a positive width.
                width = Math.Abs(UoMHelper.UomToDip(line.XEnd - line.X));
                height = Math.Abs(UoMHelper.UomToDip(line.YEnd - line.Y));
            }

            // check to see if we need to rotate this back
            int angle = 0;

            if (obj is StandardTriangle || obj is WarningTriangle)
            {
                // Both triangle kinds share the Orientation divided by 10, negated and truncated
                // to int. For example, Orientation 900 gives an angle of -90.
                angle = -(int)(((TriangleBase)obj).Orientation / 10d);
            }

            if (obj is TextBase)
            {
                angle = -(int)(((TextBase)obj).Orientation / 10d);
                // A text object's angle replaces any triangle angle, and multiples of 360 skip the
                // adjustments below.
                if(angle % 360 != 0)
                {
                    // Traced cases: -270 and 270 give % 270 == 0, so the first branch runs. -90
                    // and 90 fail that test but pass % 90 == 0 with % 180 != 0, so the second
                    // branch runs. 180 passes neither test, so the point and size stay as
                    // imported. Both branches swap width and height.
                    if (angle % 270 == 0)
                    {
                        // near vertical position: set the angle then need to move the X back axis
                        var center = new Point(point.X + width / 2, point.Y + height / 2);
                        point = point.SetAngle(center, angle);
                        point.X = point.X - height;
                        // rotating goes sideways so swap w/h so all the points compute properly
                        var swap = width;
                        width = height;
                        height = swap;
                    }
                    else if (angle % 180 != 0 && angle % 90 == 0)
                    {
                        // near horizontal position: set the angle then need to move the Y back axis
                        var center = new Point(point.X + width / 2, point.Y + height / 2);
                        point = point.SetAngle(center, angle);
                        point.Y = point.Y - width;
                        // rotating goes sideways so swap w/h so all the points compute properly
                        var swap = width;
                        width = height;
                        height = swap;
                    }
                }
            }

            // create the DesignerElement, save off the actual imported width/height and make it selectable
            var result = new DesignerElement(mode, point, iocContainer);
            // As in RestoreFrom, Complete ends the draw phase before the imported size and
            // properties are applied to the shape.
            result.Complete();
            result.Shape.SetWidthHeight(width, height);
            result.Shape.RestoreFrom(obj);

            // apply an angle
            if (angle != 0)
            {
                // The legacy angle is applied through the normal rotate sequence after the shape
                // is restored.
                result.StartRotating();
                result.SetRotateAngle(angle);
                result.Complete();
            }


            return result;
        }

        // Convert a LegacyGrObject to our OOP based DrawingModes.  Note a DesignerElement just initializes
        // the mode state with the container and doesn't actually require it be one of our DrawingMode
        // states, however since we're creating it from this factory method then we can use a known
        // constant here to initialize the DesignerElement with.  This could be eliminated by templating the base
        // class when we create a new DesignerElement, e.g. DesignerElement<DrawingModes> but then
        // the Resolve stuff would be a little strange
        private static DrawingModes ConvertModeFromLegacy(GrObject obj)
        {
            // The first matching test wins. WarningTriangle shares the StandardTriangle mode, and
            // the Rect test comes last.
            if (obj is Line) return DrawingModes.Line;
            if (obj is Ellipse) return DrawingModes.Ellipse;
            if (obj is StandardTriangle) return DrawingModes.StandardTriangle;
            if (obj is WarningTriangle) return DrawingModes.StandardTriangle;
            if (obj is ConstantImage) return DrawingModes.ConstantImage;
            if (obj is TableImage) return DrawingModes.TableImage;
            if (obj is ConstantText) return DrawingModes.ConstantText;
            if (obj is TableText) return DrawingModes.TableText;
            if (obj is DateText) return DrawingModes.DateText;
            if (obj is IncrementalText) return DrawingModes.IncrementalText;
            if (obj is ConstantBarcode) return DrawingModes.ConstantBarcode;
            if (obj is TableBarcode) return DrawingModes.TableBarcode;
            if (obj is DateBarcode) return DrawingModes.DateBarcode;
            if (obj is IncrementalBarcode) return DrawingModes.IncrementalBarcode;
            if (obj is LandeVio.Import.LegacyObjects.Rect) return DrawingModes.Rectangle;
            // Any legacy type not listed throws, so FromLegacy creates nothing for it.
            throw new ApplicationException("Invalid legacy object");
        }

        public void Dispose()
        {
            // Disposal is always the explicit path here; Dispose(false) only sets the flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // A second Dispose call returns at once.
            if (_disposed) return;
            _disposed = true;

            if (disposing)
            {
                // Once these references are cleared, any property or command that touches the
                // behaviors or the state machine throws NullReferenceException, so the element is
                // unusable after Dispose.
                _basicBehavior = null;
                _drawBehavior = null;
                _moveBehavior = null;
                _resizeBehavior = null;
                _rotateBehavior = null;
                _transformBehavior = null;

                _resizeParam = null;
                _moveParam = null;
                _resizeMoveParam = null;
                _rotateAngleParam = null;
                _formatParam = null;
                _scaleParam = null;
                _stateMachine = null;

                // dispose the container to prevent memory leaks
                ((IDisposable)_container).Dispose();

                // The container was disposed just above; it and the view are dropped last.
                _container = null;
                _designerView = null;
            }
        }


    }
}
