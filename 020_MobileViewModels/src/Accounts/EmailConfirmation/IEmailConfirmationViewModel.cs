/*
 * Email confirmation screen contract: a command that sends the confirmation link, its button
 * title, information and error text, a confirmed flag, and change notification.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    public interface IEmailConfirmationViewModel : INotifyPropertyChanged, IDisposable
    {
        IMobileCommand SendConfirmationLinkCommand { get; }
        string SendConfirmationLinkButtonTitle { get; }
        string InformationText { get; }
        string ErrorMessage { get; }
        bool IsEmailConfirmed { get; }
    }
}
