/*
 * Checks three small parts of the program: the table that maps a character name to an AI strategy
 * name, the factory property that builds the hidden snapshot camera, and the rectangle blending
 * used by ScreenFaderUtility. The camera test works on the static engine scene, so it clears the
 * scene first.
 */
using UnityEngine;
using UnityEngine.VELDAREX;
using Xunit;

// The engine's scene is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CallTests {

	[Fact]
	public void AiStrategiesGiveAKnownCharactersStrategyAndNullForAnUnknownOne() {
		Assert.Equal("AIPlayerAttackNormal", CharacterAIStrategies.aiStrategies["TrunksAltSaiyanSS1.5"]);
		Assert.Equal("AIPlayerSpecialAttackNormal", CharacterAIStrategies.aiStrategies["Android13"]);
		Assert.Null(CharacterAIStrategies.aiStrategies["Nobody"]);
	}

	[Fact]
	public void SnapshotCameraFactoryMakesOneHiddenCameraAndRemakesItOnceDestroyed() {
		// Destroy only queues the object, so the Frame call is what takes it out of the scene
		// before the factory is asked again and has to build a new camera.
		Engine.Clear();
		VELDAREX_SnapshotCamera snapshotCamera = VELDAREX_SnapshotCamera.factory;
		Assert.Same(snapshotCamera, VELDAREX_SnapshotCamera.factory);
		Assert.Single(Object.FindObjectsOfType<VELDAREX_SnapshotCamera>());
		GameObject gameObject = snapshotCamera.gameObject;
		Camera camera = gameObject.GetComponent<Camera>();
		Assert.Equal("SnapshotCamera", gameObject.name);
		Assert.Equal(HideFlags.HideAndDontSave, gameObject.hideFlags);
		Assert.False(camera.enabled);
		Assert.Equal(new Color(0, 0, 0, 0), camera.backgroundColor);
		Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
		// Its listener stays off beside the scene's own.
		Assert.False(gameObject.GetComponent<AudioListener>().enabled);

		Object.Destroy(gameObject);
		Engine.Frame(Program.FRAME_TIME);
		Assert.NotSame(snapshotCamera, VELDAREX_SnapshotCamera.factory);
	}

	[Fact]
	public void LerpBlendsTwoRectsAndStopsAtTheEnd() {
		Rect from = new Rect(0, 0, 10, 20);
		Rect to = new Rect(10, 20, 30, 40);
		// Each field moves halfway: x goes from 0 to 10 and gives 5, and width goes from 10 to 30
		// and gives 20. A t of 2 is held at the end, so the result equals the target rect.
		Assert.Equal(new Rect(5, 10, 20, 30), ScreenFaderUtility.Lerp(from, to, 0.5f));
		Assert.Equal(to, ScreenFaderUtility.Lerp(from, to, 2));
	}
}
