/*
 * Posts guide check notifications on fixed idle timers and reports tap counts during a game. Three
 * timers post guide checks 3, 5 and 5 seconds after the last screen touch and keep repeating at
 * those periods until a touch comes, because any touch resets all three. Button taps are counted
 * and sent at most once per second to the channel tracking call, together with the user id and the
 * current max food id. The touch handler is added in startGame and removed in stopGame.
 */
using System.Collections.Generic;
using FairyGUI;
using GameLib.NotificationCenter;
using GameSDK;

public class TouchRule : Rule
{
    private float _currentGuide3Delay;
    private float _guide3Delay;

    private float _currentGuide4Delay;
    private float _guide4Delay;

    private float _currentGuide6Delay;
    private float _guide6Delay;

    private int _tapCount;
    private float _currentTapDelay;

    public TouchRule(Dictionary<string, object> parameters) : base(parameters)
    {
    }

    public override void startGame()
    {
        base.startGame();
        _currentGuide3Delay = 0;
        _guide3Delay = 3;
        _currentGuide4Delay = 0;
        _guide4Delay = 5;
        _currentGuide6Delay = 0;
        _guide6Delay = 5;

        Stage.inst.onTouchBegin.Add(touchBegin);
    }

    public override void progressUpdate(float dt)
    {
        base.progressUpdate(dt);

        _currentGuide3Delay += dt;
        // The timer restarts after firing, so without touches the Guide3 check repeats every 3 s.
        if (_currentGuide3Delay >= _guide3Delay)
        {
            _currentGuide3Delay = 0;
            NotificationCenter.Default.Post("Guide3CheckNotification");
        }

        _currentGuide4Delay += dt;
        if (_currentGuide4Delay >= _guide4Delay)
        {
            _currentGuide4Delay = 0;
            NotificationCenter.Default.Post("Guide4CheckNotification");
        }

        _currentGuide6Delay += dt;
        if (_currentGuide6Delay >= _guide6Delay)
        {
            _currentGuide6Delay = 0;
            NotificationCenter.Default.Post("Guide6CheckNotification");
        }

        tapUpdate(dt);
    }

    private void tapUpdate(float dt)
    {
        _currentTapDelay += dt;

        // Taps are reported at most once per second: all taps in that window go out as one count,
        // and a second with no taps sends nothing.
        if (_currentTapDelay < 1)
        {
            return;
        }
        _currentTapDelay = 0;

        if (_tapCount == 0)
        {
            return;
        }

        ChannelManager.Instance.TrackingClickTapButton(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId,
            _tapCount, mainData.currentMaxId);
        // Cleared after sending, so each tap is reported only once.
        _tapCount = 0;
    }

    public override void stopGame()
    {
        Stage.inst.onTouchBegin.Remove(touchBegin);
        base.stopGame();
    }

    public override void tapBtnEvent(bool showAni)
    {
        _tapCount++;
        base.tapBtnEvent(showAni);
    }

    private void touchBegin()
    {
        // A touch anywhere on the stage restarts all three idle timers, so checks come only after
        // 3 or 5 s without a touch.
        _currentGuide3Delay = 0;
        _currentGuide4Delay = 0;
        _currentGuide6Delay = 0;
    }
}
