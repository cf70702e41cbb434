/*
 * Adds a nullable DialogResult, so true, false and unset can be told apart.
 */
using System;

namespace LandeVio.UI.Dialogs
{
    public interface IModalDialogViewModel : IDialogViewModel, IDisposable
    {
        bool? DialogResult { get; }
    }
}
