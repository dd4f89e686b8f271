/*
 * The root of every control. Each instance gets a new Guid. Position, alignment, docking,
 * visibility and enabled state live in plain fields, while size, opacity and margin live in typed
 * dependency properties in a dictionary keyed by ControlProperty, so they can be reset or given
 * new defaults by key. Every change ends in RaiseModified, which forwards to a notify provider
 * only between Attach and Detach, so changes made during construction or while detached are not
 * reported. TrySetChildControl links a child by writing this control's UniqueId into the child's
 * ParentId and reporting the removal and addition to the provider.
 */
using System;
using System.Collections.Generic;
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public abstract class ControlBase
    {
        double _bottom;
        Dock _dock;
        HorizontalAlignment _horizontalAlignment;
        bool _isEnabled;
        bool _isVisible;
        double _left;
        Guid? _parentId;
        double _right;
        Style _style;
        double _top;
        VerticalAlignment _verticalAlignment;
        bool _isHitTestVisible;

        readonly ControlDependencyProperty<double> _widthProperty;
        readonly ControlDependencyProperty<double> _minWidthProperty;
        readonly ControlDependencyProperty<double> _maxWidthProperty;
        readonly ControlDependencyProperty<double> _heightProperty;
        readonly ControlDependencyProperty<double> _minHeightProperty;
        readonly ControlDependencyProperty<double> _maxHeightProperty;
        readonly ControlDependencyProperty<double> _opacityProperty;
        readonly ControlDependencyProperty<Thickness> _marginProperty;

        protected ControlBase()
        {
            // The dictionary must exist before any RegisterProperty call, including calls from
            // derived constructors, which run after this one.
            Properties = new Dictionary<ControlProperty, ControlDependencyProperty>();
            UniqueId = Guid.NewGuid();
            // The plain fields get their defaults before the dependency properties are registered,
            // and both happen before any derived constructor body runs.
            SetDefaultValues();

            // Width and Height default to NaN, but their setters can never store NaN again,
            // because ChangeToZeroIfNegative turns NaN into 0. Only ResetProperty brings NaN back.
            _widthProperty = RegisterProperty<double>(ControlProperty.Width, double.NaN);
            _minWidthProperty = RegisterProperty<double>(ControlProperty.MinWidth, 0);
            _maxWidthProperty = RegisterProperty<double>(ControlProperty.MaxWidth, double.PositiveInfinity);

            _heightProperty = RegisterProperty<double>(ControlProperty.Height, double.NaN);
            _minHeightProperty = RegisterProperty<double>(ControlProperty.MinHeight, 0);
            _maxHeightProperty = RegisterProperty<double>(ControlProperty.MaxHeight, double.PositiveInfinity);

            _opacityProperty = RegisterProperty<double>(ControlProperty.Opacity, 1);
            _marginProperty = RegisterProperty<Thickness>(ControlProperty.Margin, new Thickness(0));
        }

        public Guid UniqueId { get; }

        public Style Style
        {
            get => _style;

            set
            {
                // This is a reference comparison, so assigning an equal but different Style object
                // still freezes it and raises a modification. Null clears the style without
                // freezing anything.
                if (ReferenceEquals(_style, value))
                {
                    return;
                }

                _style = value;
                _style?.FreezeStyle();
                RaiseModified();
            }
        }

        public double Left
        {
            get => _left;

            set
            {
                // All four positions start as NaN, and NaN never equals NaN, so assigning NaN to a
                // position that already holds NaN still raises a modification.
                if (_left == value)
                {
                    return;
                }

                _left = value;
                RaiseModified();
            }
        }

        public double Top
        {
            get => _top;

            set
            {
                if (_top == value)
                {
                    return;
                }

                _top = value;
                RaiseModified();
            }
        }

        public double Right
        {
            get => _right;

            set
            {
                if (_right == value)
                {
                    return;
                }

                _right = value;
                RaiseModified();
            }
        }

        public double Bottom
        {
            get => _bottom;

            set
            {
                if (_bottom == value)
                {
                    return;
                }

                _bottom = value;
                RaiseModified();
            }
        }

        public double Width
        {
            get => _widthProperty.Value;

            set
            {
                // Negative sizes are clamped, so -5 becomes 0. PositiveInfinity passes through
                // unchanged, and MaxWidth and MaxHeight use it as their default.
                _widthProperty.Value = ChangeToZeroIfNegative(value);
                RaiseModified();
            }
        }

        public double Height
        {
            get => _heightProperty.Value;

            set
            {
                _heightProperty.Value = ChangeToZeroIfNegative(value);
                RaiseModified();
            }
        }

        public double MinWidth
        {
            get => _minWidthProperty.Value;

            set
            {
                _minWidthProperty.Value = ChangeToZeroIfNegative(value);
                RaiseModified();
            }
        }

        public double MinHeight
        {
            get => _minHeightProperty.Value;

            set
            {
                _minHeightProperty.Value = ChangeToZeroIfNegative(value);
                RaiseModified();
            }
        }

        public double MaxWidth
        {
            get => _maxWidthProperty.Value;

            set
            {
                _maxWidthProperty.Value = ChangeToZeroIfNegative(value);
                RaiseModified();
            }
        }

        public double MaxHeight
        {
            get => _maxHeightProperty.Value;

            set
            {
                _maxHeightProperty.Value = ChangeToZeroIfNegative(value);
                RaiseModified();
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;

            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                RaiseModified();
            }
        }

        public bool IsVisible
        {
            get => _isVisible;

            set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                RaiseModified();
            }
        }

        public double Opacity
        {
            get => _opacityProperty.Value;

            set
            {
                // Clamps the value into the range 0 to 1: 1.5 is stored as 1 and -0.2 as 0. NaN
                // fails both tests and is stored unchanged.
                if (value < 0)
                {
                    value = 0;
                }

                if (value > 1)
                {
                    value = 1;
                }

                _opacityProperty.Value = value;
                RaiseModified();
            }
        }

        public Thickness Margin
        {
            get => _marginProperty.Value;

            set
            {
                _marginProperty.Value = new Thickness(value, true);
                RaiseModified();
            }
        }

        public VerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;

            set
            {
                if (_verticalAlignment == value)
                {
                    return;
                }

                _verticalAlignment = value;
                RaiseModified();
            }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;

            set
            {
                if (_horizontalAlignment == value)
                {
                    return;
                }

                _horizontalAlignment = value;
                RaiseModified();
            }
        }

        public Dock Dock
        {
            get => _dock;

            set
            {
                if (_dock == value)
                {
                    return;
                }

                _dock = value;
                RaiseModified();
            }
        }

        public void ResetProperty(ControlProperty property)
        {
            // Does nothing for a key that was never registered or for a property still on its
            // default, so no modification is raised in either case.
            if (Properties.TryGetValue(property, out var dependencyProperty))
            {
                if (dependencyProperty.IsPriorityValue)
                {
                    dependencyProperty.Reset();
                    RaiseModified();
                }
            }
        }

        internal Guid AreaId { get; set; }

        internal Guid? ParentId
        {
            get => _parentId;

            set
            {
                // A control can have at most one parent at a time. Assigning a parent id while one
                // is already held throws, but clearing it to null is always allowed. A child must
                // therefore be released by its old parent before another parent can take it.
                if (_parentId.HasValue && value.HasValue)
                {
                    throw new InvalidOperationException($"Control {GetType()} can not be used as a child more than once");
                }

                _parentId = value;
            }
        }

        /// <summary>
        /// Set only by Attach and cleared by Detach. While it is null, RaiseModified and the child
        /// notifications do nothing.
        /// </summary>
        internal IChartControlNotifyProvider NotifyProvider { get; private set; }

        internal IDictionary<ControlProperty, ControlDependencyProperty> Properties { get; }

        public bool IsHitTestVisible
        {
            get => _isHitTestVisible;

            set
            {
                if (_isHitTestVisible == value)
                {
                    return;
                }

                _isHitTestVisible = value;
                RaiseModified();
            }
        }

        /// <summary>
        /// The base does nothing. The control classes shown here override it to pass themselves to
        /// the visitor.
        /// </summary>
        internal virtual void Accept(IChartControlVisitor visitor)
        {
        }

        internal void Attach(IChartControlNotifyProvider notifyProvider)
        {
            NotifyProvider = notifyProvider;
        }

        internal void Detach()
        {
            NotifyProvider = null;
        }

        internal void RaiseModified()
        {
            NotifyProvider?.NotifyModified(this);
        }

        internal ControlDependencyProperty<T> RegisterProperty<T>(ControlProperty property, T defaultValue)
        {
            var dependencyProperty = new ControlDependencyProperty<T>(property, defaultValue);
            // Dictionary.Add throws ArgumentException on a duplicate key, so each ControlProperty
            // can be registered only once per instance.
            Properties.Add(property, dependencyProperty);

            return dependencyProperty;
        }

        internal void OverridePropertyDefaultValue<T>(ControlProperty property, T defaultValue)
        {
            if (!Properties.TryGetValue(property, out var dependencyProperty))
            {
                throw new InvalidOperationException($"Property {property:G} not found");
            }

            // The stored property must be exactly ControlDependencyProperty of T, and T is
            // inferred from the argument. For example, passing the int 5 for a double property
            // fails this test and throws.
            if (dependencyProperty is ControlDependencyProperty<T> controlDependencyProperty)
            {
                controlDependencyProperty.OverrideDefaultValue(defaultValue);
            }
            else
            {
                throw new InvalidOperationException($"Can not cast property {property:G}");
            }
        }

        internal void TrySetChildControl(ref ControlBase childControl, ControlBase value)
        {
            // Reassigning the current child returns here, which also keeps the ParentId check from
            // throwing for a child this control already holds.
            if (ReferenceEquals(childControl, value))
            {
                return;
            }

            // The field is updated first. Then the old child's ParentId is cleared and its removal
            // reported. Then the new child takes this control's UniqueId and its addition is
            // reported. RaiseModified follows once both steps succeed.
            var oldChildControl = childControl;

            childControl = value;

            if (oldChildControl != null)
            {
                oldChildControl.ParentId = null;
                NotifyProvider?.NotifyChildRemoved(oldChildControl);
            }

            if (childControl != null)
            {
                childControl.ParentId = UniqueId;
                NotifyProvider?.NotifyChildAdded(this, childControl);
            }

            RaiseModified();
        }

        void SetDefaultValues()
        {
            _left = double.NaN;
            _top = double.NaN;
            _right = double.NaN;
            _bottom = double.NaN;
            _isEnabled = true;
            _isVisible = true;
            _horizontalAlignment = HorizontalAlignment.Stretch;
            _verticalAlignment = VerticalAlignment.Stretch;
            // Dock starts at Left and both alignments at Stretch. The control starts enabled,
            // visible and hit-test visible.
            _dock = Dock.Left;
            _isHitTestVisible = true;
        }

        static double ChangeToZeroIfNegative(double value)
        {
            // NaN >= 0 is false, so NaN also becomes 0.
            return value >= 0 ? value : 0;
        }
    }
}
