/*
 * Test popup with a clipped list of five rows, each hosting a looping Spine animation at 70% alpha
 * with stencil support enabled; the back button closes it.
 */
using TestUI;
using Spine.Unity;
using UnityEngine;
using FairyGUI;

public class TestMainWindow : PopupWindow<TestMainNode>
{
    private BaseUISource _uiSource;

    public TestMainWindow() : base()
    {
        _uiSource = new BaseUISource(true, "TestUI");
        AddUISource(_uiSource);
        this.PackageName = "TestUI";
        this.ResourceName = "TestMainNode";
    }


    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        mainNode.adapterNode.clippingNode.list.itemRenderer = ListItemRenderer;
        mainNode.adapterNode.backButton.onClick.Add(CloseBtnEvent);

        mainNode.adapterNode.clippingNode.list.numItems = 5;
    }

    private void ListItemRenderer(int index, GObject obj)
    {
        TestClippingCellNode cell = obj as TestClippingCellNode;

        SkeletonAnimation spineGraph = SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_273", 2, cell.graph);
        spineGraph.skeleton.A = 0.7f;
        spineGraph.setAnimation("ui1", true);
        spineGraph.wrapper.supportStencil = true;
    }

}
