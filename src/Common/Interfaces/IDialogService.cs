/*
 * Contract for showing plain, error and warning messages to the user.
 */
namespace NET.Common.Interfaces
{
    public interface IDialogService
    {
        void DisplayMessage(string message);
        void DisplayErrorMessage(string message);
        void DisplayWarningMessage(string message);
    }
}
