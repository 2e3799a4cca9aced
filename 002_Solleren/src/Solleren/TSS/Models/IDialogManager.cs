/*
 * Dialog contract: ShowDialog builds a general dialog from button objects and optional extras,
 * CloseDialog takes no arguments, and the error members either show a message tied to a failed
 * Task or log an RPC exception. Every ShowDialog parameter after the left button has a default, so
 * callers need only give the text and the right and left buttons.
 */
using Solleren.IteratorTasks;
using Solleren.IteratorTasks.Schedulers;
using Solleren.TSS.Common.Constant;
using Solleren.TSS.GameStates.Update;
using Solleren.TSS.Helper;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Popup;
using Solleren.TSS.Popup.CP;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    public interface IDialogManager
    {

        void ShowDialog(string confirmText
                          , CommonDialogWindow.ICommonDialogButton right
                          , CommonDialogWindow.ICommonDialogButton left
                          , CommonDialogWindow.ICommonDialogButton center = null
                          , List<IUIListObject> list = null
                          , CommonDialogWindow.DialogSize size = CommonDialogWindow.DialogSize.Auto
                          , CommonDialogWindow.AlignmentType alignmentType = CommonDialogWindow.AlignmentType.Center
                          , string title = null
                          , Action showCloseButton = null);



        void CloseDialog();

        void ShowErrorDialog(string errorMessage, Task errorTask, Action onClose);

        
        /// <summary>
        /// Same as the three-argument overload, plus a list of UI objects to show.
        /// </summary>
        void ShowErrorDialog(string errorMessage, Task errorTask, Action onClose, List<IUIListObject> list);

        
        void ShowErrorLog(Solleren.TSS.Models.Tasks.RpcoderException error);
    }
}
