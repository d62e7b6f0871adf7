/*
 * Plays the Examples scene on a fixed schedule: its scripted cube is absent at 0.4 s and present
 * at 0.6 s, the sprites then turn and pulse, and after 20 s the arrow's parent is gone.
 */
using UnityEngine;
using Xunit;

public class ExampleTests : Play {
	[Fact]
	public void SampleScriptsMakeCubesPulseTurnAndDestroy() {
		Open("Examples");
		Do("wait 0.4");
		Assert.Null(Engine.FindAny("Cube"));
		Assert.Null(GameObject.Find("cube"));
		Do("wait 0.2");
		Assert.NotNull(GameObject.Find("cube"));
		Assert.Equal(45, Get<OTSprite>("agent").rotation, 3);
		var arrow = Get<OTSprite>("arrow");
		Assert.InRange(arrow.size.x, 0.41f, 0.99f);
		Assert.InRange(arrow.alpha, 0.01f, 0.74f);
		Do("wait 20");
		Assert.Null(Engine.FindAny("arrowParent"));
	}
}
