using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class TouchTests : GameTest {

	[Fact]
	public void APressStartsForOneFrameAndMovesWhileHeld () {
		Launch();
		TouchDetection button = Find<TouchDetection>("Achievements");
		button.OnPointerDown(new PointerEventData());
		Engine.Frame();
		Assert.True(button.touchStart && button.touchMoved);
		Engine.Frame();
		Assert.False(button.touchStart);
		Assert.True(button.touchMoved);
		button.OnPointerUp(new PointerEventData());
		Engine.Frame();
		Assert.False(button.touchMoved || button.touchStart);
		Assert.True(button.touchEnd);
	}
}
