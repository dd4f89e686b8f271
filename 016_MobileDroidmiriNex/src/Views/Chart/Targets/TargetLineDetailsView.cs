/*
 * Draws a filled information box for a target level at the level's price on the chart. The box is
 * a row of drawable items: a fixed target label, a separator and the pips text, spaced by margins.
 * The fill colour comes from the level type. The vertical position is recomputed when the price
 * changes, and also when the panel's price-to-pixel transformation changes; the view learns of
 * that by registering itself as a listener on the panel context. A tap inside the drawn rectangle
 * runs the select command when that command allows it.
 */
using System.Windows.Input;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Common.ViewModels.Charts.Targets;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Resource = cTrader.Resource;

namespace Mobile.Droid.miriNex.Views.Chart.Targets;

[Register("ctrader.TargetLineDetailsView")]
public class TargetLineDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
{
    private readonly DrawableText _drawablePips;
    private readonly DrawableText _drawableTargetText;

    private ICommand _selectCommand;
    private LevelType _levelType;
    private IPanelContext _panelContext;

    /// <summary>
    /// Both texts share one background colour resource and the text bounds cache. The label text is
    /// fixed here, while the pips text stays empty until Pips is set.
    /// </summary>
    public TargetLineDetailsView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
        _drawableTargetText = DrawableTextFactory.Create(Resource.Color.fragment_background, TextBoundsCache);
        _drawableTargetText.Text = "Target".ToUpper();
        _drawablePips = DrawableTextFactory.Create(Resource.Color.fragment_background, TextBoundsCache);
    }

    public ICommand SelectCommand
    {
        get => _selectCommand;
        [UsedImplicitly]
        set => _selectCommand = value;
    }

    [MvxSetToNullAfterBinding]
    public IPanelContext PanelContext
    {
        get => _panelContext;
        [UsedImplicitly]
        set
        {
            // The listener is removed from the old context before the new one is stored, so events
            // from a panel that is no longer bound stop arriving. Assigning null only detaches.
            _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext = value;
            _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
            
            // Only a redraw is requested here; the position itself is recomputed in UpdateY.
            Invalidate();
        }
    }

    public LevelType LevelType
    {
        get => _levelType;
        [UsedImplicitly]
        set
        {
            _levelType = value;
            Invalidate();
        }
    }

    public string Pips
    {
        get => _drawablePips.Text;
        // Changing the pips text changes the drawn content, so a redraw is requested.
        set
        {
            _drawablePips.Text = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Called by the panel context when its Y transformation changes, so the box follows zooming or
    /// scrolling of the price axis.
    /// </summary>
    public void OnYTransformationChanged()
    {
        UpdateY();
    }

    /// <summary>
    /// The two text items are the same instances held in fields, so later Pips changes show up
    /// without rebuilding this array. The margins and the separator are created anew on every call.
    /// </summary>
    protected override IDrawableItem[] CreateDrawableItems(Resources resources) =>
        new IDrawableItem[]
        {
            MarginFactory.CreateStandard().ApplyResources(resources),
            _drawableTargetText.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources),
            DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
            MarginFactory.CreateSmall().ApplyResources(resources),
            _drawablePips.ApplyResources(resources),
            MarginFactory.CreateStandard().ApplyResources(resources)
        };


    protected override Paint GetFillPaint()
    {
        // The fill colour depends only on LevelType, and the paint comes from a shared cache of
        // immutable paints.
        Color color = LevelType.ToColor();
        return PaintCache.Instance.GetImmutableFillPaint(color);
    }

    protected override Paint GetRectangleStrokePaint()
    {
        // No stroke paint is supplied for the rectangle.
        return null;
    }

    protected override void OnPriceChanged()
    {
        UpdateY();
    }

    void UpdateY()
    {
        SetPositionY(GetPriceInPixel());
    }

    /// <summary>
    /// Returns -1 while there is no panel context or the context has no Y transformation. Otherwise
    /// the current Price is converted to a pixel row and narrowed to float.
    /// </summary>
    float GetPriceInPixel()
    {
        var result = -1f;
        var t = PanelContext?.YTransformation;
        if (t == null)
        {
            return result;
        }

        result = (float)t.GetPixelByPrice(Price);
        return result;
    }

    public override bool OnTouchEvent(MotionEvent e)
    {
        // A null event skips hit testing and goes straight to base handling.
        if (e == null)
        {
            return base.OnTouchEvent(e);
        }

        float x = e.GetX();
        float y = e.GetY();
        // The hit test uses the rectangle bounds from the last draw. Base handling runs whether or
        // not the command fires, so the return value always comes from the base class.
        if (RectangleDrawResult.Bounds.Contains(x, y))
        {
            var command = SelectCommand;
            if (command is { } && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        return base.OnTouchEvent(e);
    }
}
