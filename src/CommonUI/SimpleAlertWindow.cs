/*
 * Shows an alert with OK only, OK plus cancel, or no buttons. The constructors only record values;
 * OnInit picks a status page from _type, binds the confirm and close buttons to OkEvent and the
 * cancel button to CancelEvent. Each callback runs at most once, because it is set to null after
 * firing. OK clears the pending cancel callback before closing, so any other close runs the cancel
 * callback through CloseWindowDoEvent. The stay flags let either button leave the window open.
 */
using FairyGUI;
using UnityEngine;

namespace CommonUI
{
    /// <summary>
    /// 简单的提示窗口
    /// </summary>
    public class SimpleAlertWindow : PopupWindow<AlertNode>
    {

        public event AlertWindowOkEvent _okEvent;
        public event AlertWindowOkEvent _cancelEvent;
        public bool stayAfterCancelEvent = false;
        public bool stayAfterConfirmEvent = false;
        private string _title;
        private string _content;
        private string _okBtnTitle;
        private SimpleAlertWindowType _type;

        public SimpleAlertWindow(string title, string content)
        {
            // A call with only title and content binds to this overload, because C# prefers the
            // candidate that needs no default arguments.
            updateView(title, content, SimpleAlertWindowType.OnlyOkBtn);
            _okEvent = null;
            _cancelEvent = null;
        }

        public SimpleAlertWindow(string title, string content, AlertWindowOkEvent okEvent = null)
        {
            updateView(title, content, SimpleAlertWindowType.OnlyOkBtn);
            _okEvent = okEvent;
            _cancelEvent = null;
        }

        public SimpleAlertWindow(string title, string content, AlertWindowOkEvent okEvent = null,
            AlertWindowOkEvent cancelEvent = null)
        {
            // Unlike the two overloads above, this one shows the OK-plus-cancel layout.
            updateView(title, content, SimpleAlertWindowType.ConfirmBtn);
            _okEvent = okEvent;
            _cancelEvent = cancelEvent;
        }
        
        public SimpleAlertWindow(string title, string content,
            SimpleAlertWindowType type = SimpleAlertWindowType.OnlyOkBtn, 
            AlertWindowOkEvent okEvent = null,
            AlertWindowOkEvent cancelEvent = null,
            string okBtnTitle = null)
        {
            updateView(title, content, type, okBtnTitle);
            _okEvent = okEvent;
            _cancelEvent = cancelEvent;
        }

        public AlertConfirmButton ConfirmButton
        {
            get { return mainNode.adapterNode.contentNode.confirmButton; }
        }

        public AlertCancelButton CancelButton
        {
            get { return mainNode.adapterNode.contentNode.cancelButton; }
        }

        /// <summary>
        /// Only stores values, because the node does not exist yet; they are applied in OnInit.
        /// </summary>
        private void updateView(string title, string content, SimpleAlertWindowType type, string okBtnTitle = null)
        {
            PackageName = "CommonUI";
            ResourceName = "AlertNode";
            _title = title;
            _content = content;
            _type = type;
            _okBtnTitle = okBtnTitle;
        }

        public override void CloseWindowDoEvent(OnRemovedFromStageEvent removedFromStageEvent = null)
        {
            base.CloseWindowDoEvent(removedFromStageEvent);
            // Any close other than one after OK runs the cancel callback if it has not fired yet.
            DoCancelEvent();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void OnInit()
        {
            base.OnInit();

            mainNode.adapterNode.contentNode.confirmButton.status.selectedPage = "ok";
            mainNode.adapterNode.contentNode.confirmButton.onClick.Add(OkEvent);
            mainNode.adapterNode.contentNode.cancelButton.onClick.Add(CancelEvent);
            // The close button is bound to OkEvent, so closing with it runs the OK callback and
            // drops the cancel callback.
            mainNode.adapterNode.contentNode.closeButton.onClick.Add(OkEvent);
            if (_type == SimpleAlertWindowType.OnlyOkBtn)
            {
                mainNode.adapterNode.contentNode.status.selectedPage = "onlyOkBtn";
            }
            else if (_type == SimpleAlertWindowType.ConfirmBtn)
            {
                mainNode.adapterNode.contentNode.status.selectedPage = "confirmBtn";
            }
            else
            {
                // Any other type value falls back to the "noBtn" page.
                mainNode.adapterNode.contentNode.status.selectedPage = "noBtn";
            }

            // A null title or content becomes empty text here, whereas SetViewContent leaves the
            // label as it was.
            mainNode.adapterNode.contentNode.background.text = _title == null ? string.Empty : _title;
            mainNode.adapterNode.contentNode.contentLabel.text = _content == null ? string.Empty : _content;
            if (_okBtnTitle != null)
            {
                mainNode.adapterNode.contentNode.confirmButton.title = _okBtnTitle;
            }
        }

        /// <summary>
        /// Can be called after OnInit; a null content is stored, but the label keeps its previous
        /// text.
        /// </summary>
        public void SetViewContent(string content)
        {
            this._content = content;
            if (_content != null)
            {
                mainNode.adapterNode.contentNode.contentLabel.text = _content;
            }
        }

        private void OkEvent()
        {
            // With stayAfterConfirmEvent set, the window stays open and the cancel callback is
            // kept, but the OK callback still fires once.
            if (stayAfterConfirmEvent == false)
            {
                _cancelEvent = null;
                CloseBtnEvent();
            }

            if (_okEvent != null)
            {
                _okEvent();
                _okEvent = null;
            }
        }

        private void CancelEvent()
        {
            // With stayAfterCancelEvent set, the window stays open, yet the cancel callback still
            // runs and is cleared.
            if (stayAfterCancelEvent == false)
            {
                CloseBtnEvent();
            }

            DoCancelEvent();
        }
        

        /// <summary>
        /// Whichever path reaches this first runs the callback; because it is nulled afterwards,
        /// the other path finds nothing to run.
        /// </summary>
        private void DoCancelEvent()
        {
            if (_cancelEvent != null)
            {
                _cancelEvent();
                _cancelEvent = null;
            }
        }
    }
}
