/*
 * Adds a command to a symbol alias checkbox option that opens the symbol page for its item type.
 * Trading Central and Autochartist options each map to their own page view model type.
 */
using System;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
    [UsedImplicitly( ImplicitUseTargetFlags.WithMembers )]
    public class BlotterSymbolAliasesOptionViewModel : BlotterFilterOptionViewModel, IAliasCheckBoxTreeItemViewModel
    {
        public BlotterSymbolAliasesOptionViewModel( SymbolAliasesOption symbolAliasesOption, INavigationCommandFactory navigationCommandFactory ) : base( symbolAliasesOption )
        {
            Type symbolViewModelType;
            // The option's item type decides which page type to open. Any other item type throws
            // while the view model is being built.
            switch (symbolAliasesOption.ItemType)
            {
                case BlotterItemType.TradingCentralAlert:
                    symbolViewModelType = typeof( TradingCentralSymbolAliasesViewModel );
                    break;
                case BlotterItemType.Autochartist:
                    symbolViewModelType = typeof( AutochartistSymbolAliasesViewModel );
                    break;
                default:
                    throw new NotSupportedException( symbolAliasesOption.ItemType.ToString() );
            }

            // The navigation command is created with a null parameter, so the page receives no
            // SymbolAliasesViewModelParameters from here.
            OpenSymbolAliasesCommand = navigationCommandFactory.Create( symbolViewModelType, null );
        }

        public IMobileCommand OpenSymbolAliasesCommand { get; }

        /// <summary>
        /// Disposes the command this class created, then lets the base class remove its
        /// ValueChanged subscription and dispose the toggle command.
        /// </summary>
        public override void Dispose()
        {
            OpenSymbolAliasesCommand.Dispose();
            base.Dispose();
        }
    }
}
