/*
 * Opens the "TestNode" layout from the "TestUI" package with no extra behaviour, and removes the
 * package again when disposed.
 */
using TestUI;
using Spine.Unity;

public class TestWindow : PopupWindow<TestNode>
{
    private BaseUISource _uiSource;

    public TestWindow() : base()
    {
        _uiSource = new BaseUISource(true, "TestUI");
        AddUISource(_uiSource);
        this.PackageName = "TestUI";
        this.ResourceName = "TestNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();
    }
}
