using System.Linq;
using FairyGUI;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void TheStartShowsTheLoadingWindowWithItsNode()
	{
		GameFixture.Boot();
		Engine.RunFrame();

		LoadingWindow window = GRoot.inst.GetChildren().OfType<LoadingWindow>().Single();
		LoadingUI.LoadingNode node = Assert.IsType<LoadingUI.LoadingNode>(window.contentPane);
		Assert.Equal(Application.version, node.adapterNode.versionLabel.text);
	}
}
