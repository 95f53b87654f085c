/*
 * Boots a new save for one frame and checks that the LoadingWindow content pane is a
 * LoadingUI.LoadingNode whose version label shows Application.version.
 */
using System.Linq;
using FairyGUI;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void TheStartShowsTheLoadingWindowWithItsNode()
	{
		GameFixture.NewSave();
		GameFixture.Boot();
		Engine.RunFrame();

		LoadingWindow window = GameFixture.Window<LoadingWindow>();
		LoadingUI.LoadingNode node = Assert.IsType<LoadingUI.LoadingNode>(window.contentPane);
		Assert.Equal(Application.version, node.adapterNode.versionLabel.text);
	}
}
