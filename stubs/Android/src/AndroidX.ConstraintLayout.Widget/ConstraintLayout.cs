/*
 * Parses the constraint attributes, resolves helper ids and stores guideline values, but nothing
 * here ever places a child by its constraints, unlike AndroidX.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    /// <summary>Positions its children by constraints; here it keeps the children and their constraints (no measuring).</summary>
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(base.GenerateLayoutParams(attrs), attrs);

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is ConstraintHelper helper)
                helper.Layout = this;
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public const int ParentId = 0;
            public const int Unset = -1;
            public const int MatchConstraint = 0;

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// The copy leaves ConstrainedHeight, ConstrainedWidth and the four MatchConstraint
            /// sizes at their defaults, whereas AndroidX's copy constructor carries them over.
            /// </summary>
            public LayoutParams(ViewGroup.LayoutParams source) : base(source)
            {
                if (source is LayoutParams other)
                {
                    LeftToLeft = other.LeftToLeft;
                    LeftToRight = other.LeftToRight;
                    RightToLeft = other.RightToLeft;
                    RightToRight = other.RightToRight;
                    TopToTop = other.TopToTop;
                    TopToBottom = other.TopToBottom;
                    BottomToTop = other.BottomToTop;
                    BottomToBottom = other.BottomToBottom;
                    StartToStart = other.StartToStart;
                    StartToEnd = other.StartToEnd;
                    EndToStart = other.EndToStart;
                    EndToEnd = other.EndToEnd;
                    HorizontalBias = other.HorizontalBias;
                    VerticalBias = other.VerticalBias;
                    GuidePercent = other.GuidePercent;
                    GuideBegin = other.GuideBegin;
                    GuideEnd = other.GuideEnd;
                    DimensionRatio = other.DimensionRatio;
                }
            }

            /// <summary>
            /// GuideBegin, GuideEnd and the MatchConstraint size attributes are never read from XML
            /// here, so they keep their defaults; AndroidX parses them too.
            /// </summary>
            internal LayoutParams(ViewGroup.LayoutParams source, IAttributeSet attrs) : this(source)
            {
                if (attrs == null)
                    return;
                LeftToLeft = Read(attrs, "layout_constraintLeft_toLeftOf");
                LeftToRight = Read(attrs, "layout_constraintLeft_toRightOf");
                RightToLeft = Read(attrs, "layout_constraintRight_toLeftOf");
                RightToRight = Read(attrs, "layout_constraintRight_toRightOf");
                TopToTop = Read(attrs, "layout_constraintTop_toTopOf");
                TopToBottom = Read(attrs, "layout_constraintTop_toBottomOf");
                BottomToTop = Read(attrs, "layout_constraintBottom_toTopOf");
                BottomToBottom = Read(attrs, "layout_constraintBottom_toBottomOf");
                StartToStart = Read(attrs, "layout_constraintStart_toStartOf");
                StartToEnd = Read(attrs, "layout_constraintStart_toEndOf");
                EndToStart = Read(attrs, "layout_constraintEnd_toStartOf");
                EndToEnd = Read(attrs, "layout_constraintEnd_toEndOf");
                HorizontalBias = ReadFloat(attrs, "layout_constraintHorizontal_bias", .5f);
                VerticalBias = ReadFloat(attrs, "layout_constraintVertical_bias", .5f);
                GuidePercent = ReadFloat(attrs, "layout_constraintGuide_percent", -1f);
                DimensionRatio = attrs.GetAttributeValue(AppNamespace, "layout_constraintDimensionRatio");
                ConstrainedHeight = attrs.GetAttributeValue(AppNamespace, "layout_constrainedHeight") == "true";
                ConstrainedWidth = attrs.GetAttributeValue(AppNamespace, "layout_constrainedWidth") == "true";
            }

            internal const string AppNamespace = "http://schemas.android.com/apk/res-auto";

            public int LeftToLeft { get; set; } = Unset;
            public int LeftToRight { get; set; } = Unset;
            public int RightToLeft { get; set; } = Unset;
            public int RightToRight { get; set; } = Unset;
            public int TopToTop { get; set; } = Unset;
            public int TopToBottom { get; set; } = Unset;
            public int BottomToTop { get; set; } = Unset;
            public int BottomToBottom { get; set; } = Unset;
            public int StartToStart { get; set; } = Unset;
            public int StartToEnd { get; set; } = Unset;
            public int EndToStart { get; set; } = Unset;
            public int EndToEnd { get; set; } = Unset;
            public float HorizontalBias { get; set; } = .5f;
            public float VerticalBias { get; set; } = .5f;
            public float GuidePercent { get; set; } = -1f;
            public int GuideBegin { get; set; } = Unset;
            public int GuideEnd { get; set; } = Unset;
            public string DimensionRatio { get; set; }
            public bool ConstrainedHeight { get; set; }
            public bool ConstrainedWidth { get; set; }
            public int MatchConstraintMaxHeight { get; set; }
            public int MatchConstraintMaxWidth { get; set; }
            public int MatchConstraintMinHeight { get; set; }
            public int MatchConstraintMinWidth { get; set; }

            private static int Read(IAttributeSet attrs, string name)
            {
                var value = attrs.GetAttributeValue(AppNamespace, name);
                if (value == null)
                    return Unset;
                if (value == "parent")
                    return ParentId;
                return attrs.GetAttributeResourceValue(AppNamespace, name, Unset);
            }

            private static float ReadFloat(IAttributeSet attrs, string name, float fallback) =>
                float.TryParse(attrs.GetAttributeValue(AppNamespace, name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : fallback;
        }
    }

    /// <summary>A view that refers to other views of its ConstraintLayout by id (constraint_referenced_ids).</summary>
    public abstract class ConstraintHelper : View
    {
        private int[] _referencedIds = new int[0];
        private string _referencedNames;

        protected ConstraintHelper(Context context) : base(context)
        {
        }

        protected ConstraintHelper(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _referencedNames = attrs?.GetAttributeValue(ConstraintLayout.LayoutParams.AppNamespace, "constraint_referenced_ids");
        }

        protected ConstraintHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal ConstraintLayout Layout { get; set; }

        public int[] GetReferencedIds()
        {
            if (_referencedNames != null)
            {
                _referencedIds = _referencedNames.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0)
                    .Select(n => Context?.Resources?.GetIdentifier(n, "id", Context.PackageName) ?? 0).Where(id => id != 0).ToArray();
                _referencedNames = null;
            }

            return _referencedIds.ToArray();
        }

        /// <summary>
        /// A null array becomes an empty list here, whereas AndroidX reads the array's length and
        /// so throws on null.
        /// </summary>
        public void SetReferencedIds(int[] ids)
        {
            _referencedNames = null;
            _referencedIds = ids?.ToArray() ?? new int[0];
        }

        protected IEnumerable<View> ReferencedViews() =>
            GetReferencedIds().Select(id => (Layout ?? Parent as View)?.FindViewById(id)).Where(v => v != null);
    }

    /// <summary>Sets its visibility on every view it refers to.</summary>
    public class Group : ConstraintHelper
    {
        public Group(Context context) : base(context)
        {
        }

        public Group(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected Group(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ViewStates Visibility
        {
            get => base.Visibility;
            set
            {
                base.Visibility = value;
                foreach (var view in ReferencedViews())
                    view.Visibility = value;
            }
        }

        public override float Elevation
        {
            get => base.Elevation;
            set
            {
                base.Elevation = value;
                foreach (var view in ReferencedViews())
                    view.Elevation = value;
            }
        }

        public override void DispatchAttachedToWindow()
        {
            base.DispatchAttachedToWindow();
            if (Visibility != ViewStates.Visible)
            {
                foreach (var view in ReferencedViews())
                    view.Visibility = Visibility;
            }
        }
    }

    /// <summary>An invisible line other views are constrained to, at a fixed offset or a percent of the layout.</summary>
    public class Guideline : View
    {
        /// <summary>
        /// Visibility is not locked here and can still be changed later, whereas AndroidX Guideline
        /// ignores every later setVisibility call.
        /// </summary>
        public Guideline(Context context) : base(context)
        {
            base.Visibility = ViewStates.Gone;
        }

        public Guideline(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            base.Visibility = ViewStates.Gone;
        }

        protected Guideline(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// These setters only change the params object and never call SetLayoutParams, so no new
        /// layout is requested, unlike AndroidX.
        /// </summary>
        public void SetGuidelinePercent(float ratio)
        {
            if (LayoutParameters is ConstraintLayout.LayoutParams lp)
                lp.GuidePercent = ratio;
        }

        public void SetGuidelineBegin(int margin)
        {
            if (LayoutParameters is ConstraintLayout.LayoutParams lp)
                lp.GuideBegin = margin;
        }

        public void SetGuidelineEnd(int margin)
        {
            if (LayoutParameters is ConstraintLayout.LayoutParams lp)
                lp.GuideEnd = margin;
        }
    }
}
