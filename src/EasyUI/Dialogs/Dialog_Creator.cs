/*
 * Describes what a dialog box shows: its title and message, optional buttons with their texts and
 * colour, the fade length, and the actions run when close, negative or positive is clicked.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace EasyUI.Dialogs
{
    class Dialog
    {
        public string Title;
        public string Message;
        public bool HasButtons;
        public string NegativeButtonText;
        public string PositiveButtonText;
        public DialogButtonColor ButtonsColor;
        public float FadeDuration;
        public UnityAction CloseButtonClickAction;
        public UnityAction NegativeButtonClickAction;
        public UnityAction PositiveButtonClickAction;
    }

    [Serializable]
    public enum DialogButtonColor {Black, Purple, Magenta, Blue, Green, Yellow, Orange, Red, Gray}
}
