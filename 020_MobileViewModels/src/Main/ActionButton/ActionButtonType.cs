/*
 * Lists the kinds of action that one action button can stand for, from creating an order to taking
 * skills. IActionButtonViewModel exposes one of them as a nullable ButtonType.
 */
namespace Mobile.ViewModels.Main.ActionButton
{
    public enum ActionButtonType
    {
        CreateOrder,
        SetPriceAlert,
        AddIndicator,
        AddDrawing,
        AddNewsFilter,
        Menu,
        TradeControl,
        AdditionalDetails,
        ClosePosition,
        NoRequotesConfirmation,
        TakeSkills
    }
}
