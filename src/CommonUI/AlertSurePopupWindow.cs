/*
 * Shows an alert with a single button. The constructor stores the title, content and localized
 * button text; OnInit writes them into the node and binds the confirm button to SureEvent.
 * SureEvent closes the window and then runs the OK callback at most once.
 */
using FairyGUI;

namespace CommonUI
{
    /// <summary>
    /// 只有一个按钮的弹出窗口
    /// </summary>
    public class AlertSurePopupWindow : PopupWindow<AlertSurePopupNode>
    {
        private string _title;
        private string _content;
        private string _btnText;
        public AlertConfirmButton ConfirmButton;
        private bool _showCloseBtn;
        //外部传入提示
        public event AlertWindowOkEvent _okEvent;
        
        public AlertSurePopupWindow(string title, string content, string btnText = "sure", bool showCloseBtn = true,
            AlertWindowOkEvent okEvent = null)
        {
            PackageName = "CommonUI";
            ResourceName = "AlertSurePopupNode";
            _title = title;
            _content = content;
            // The button text is treated as a localization key; the default "sure" is looked up
            // too.
            _btnText = Common.LocalizedStringForKey(btnText);
            _showCloseBtn = showCloseBtn;
            _okEvent += okEvent;
        }

        public override void Dispose()
        {
            
            base.Dispose();
        }
        
        protected override void OnInit()
        {
            base.OnInit();
            ConfirmButton = mainNode.adapterNode.confirmButton;
            ConfirmButton.title = _btnText;
            ConfirmButton.status.selectedPage = "sure";
            ConfirmButton.onClick.Add(SureEvent);
            // A null title or content leaves the text designed into the node unchanged.
            if (_title != null)
            {
                mainNode.adapterNode.background.text = _title;
            }
            
            if (_content != null)
            {
                mainNode.adapterNode.contentLabel.text = _content;
            }
        }
        
        private void SureEvent()
        {
            // Closes before the callback runs; the callback is then cleared so a repeated click
            // cannot run it twice.
            CloseBtnEvent();
            if (_okEvent != null)
            {
                _okEvent();
                _okEvent = null;
            }
        }
    }
}
