/*
 * Checks the Directors screen effects by driving simulated time through Engine. Each test gets a
 * fresh Directors from StartDirectors and starts one or more effects. It then moves time forward
 * with Run, RunFrames or Step and checks the screen-colour material, camera positions and
 * orthographic sizes, or Time.timeScale. Cameras come from NewCamera at size 10, so zoom results
 * can be checked against that starting size.
 */
using Creatures;
using UnityEngine;
using Xunit;

public class DirectorsTests
{
    static Directors StartDirectors()
    {
        // The reset runs before the singleton lookup, so each test reads the instance only after
        // the engine has been reset.
        Engine.Reset();
        return MonoSingleton<Directors>.instance;
    }

    static Camera NewCamera(string name)
    {
        Camera camera = new GameObject(name).AddComponent<Camera>();
        // Size 10 is the baseline: two zoom-ins of 0.5 are expected to give 2.5, and a return to
        // origin gives 10 again.
        camera.orthographicSize = 10f;
        return camera;
    }

    [Fact]
    public void FadesAndBlinksDriveTheScreenColour()
    {
        Directors directors = StartDirectors();
        // The fade and blink assertions all read the colour of this material, found by its full
        // hierarchy path.
        Material screen = GameObject.Find("Directors/Directors(Clone)/ScreenColor/Sprite_ScreenColor").GetComponent<SpriteRenderer>().material;
        directors.FadeOut(0.5f);
        // Running 0.6 s, which is past the 0.5 s duration, lets the fade-out finish at opaque
        // black.
        Engine.Run(0.6f);
        Assert.Equal(new Color(0f, 0f, 0f, 1f), screen.color);
        directors.FadeIn(0.5f, 0.2f);
        // The check at 0.15 s falls inside the 0.2 s second argument, and the screen is expected
        // to still be fully opaque then; 0.6 s more ends the fade at clear black.
        Engine.Run(0.15f);
        Assert.Equal(1f, screen.color.a);
        Engine.Run(0.6f);
        Assert.Equal(new Color(0f, 0f, 0f, 0f), screen.color);

        directors.ScreenBlink(Color.white, 3, 0.4f);
        int flashes = 0;
        float alpha = 0f;
        // A flash is counted on each frame whose alpha is above the previous frame's. Over 30
        // frames, three blinks must give three rises, and the colour must end white with zero
        // alpha.
        for (int frame = 0; frame < 30; frame++)
        {
            if (screen.color.a > alpha) flashes++;
            alpha = screen.color.a;
            Engine.Step();
        }
        Assert.Equal((3, Color.white.r, 0f), (flashes, screen.color.r, screen.color.a));
    }

    [Fact]
    public void AQuakeShakesOneCameraOrAllAndPutsThemBack()
    {
        Directors directors = StartDirectors();
        Camera main = NewCamera("Main Camera"), ui = NewCamera("UICamera");
        ui.transform.position = new Vector3(1f, 2f, 3f);
        // Only the camera passed in shakes: the main camera stays at zero, and the UI camera
        // returns exactly to (1, 2, 3) once 0.5 s has passed.
        directors.ScreenQuake(new Vector3(1f, 1f, 0f), 0.5f, ui);
        Engine.RunFrames(2);
        Assert.NotEqual(new Vector3(1f, 2f, 3f), ui.transform.position);
        Assert.Equal(Vector3.zero, main.transform.position);
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1f, 2f, 3f), ui.transform.position);

        // This variant moves every camera, and after it ends each camera is back at its own start
        // position.
        directors.ScreenQuakeByAllCam(new Vector3(1f, 1f, 0f), 0.5f, 0.2f);
        Engine.Run(0.3f);
        Assert.NotEqual(Vector3.zero, main.transform.position);
        Assert.NotEqual(new Vector3(1f, 2f, 3f), ui.transform.position);
        Engine.Run(0.5f);
        Assert.Equal((Vector3.zero, new Vector3(1f, 2f, 3f)), (main.transform.position, ui.transform.position));
    }

    [Fact]
    public void ZoomAndMoveLeaveDialogAndRenderTextureCamerasAndGoBackToTheFirstOriginSavedByName()
    {
        Directors directors = StartDirectors();
        Camera main = NewCamera("Main Camera"), dialog = NewCamera("Dialog Camera"), texture = NewCamera("Texture Camera");
        dialog.gameObject.layer = (int)ObjectLayer.Dialog;
        texture.targetTexture = new RenderTexture(256, 256, 0);

        // The first zoom halves the size to 5 and the second halves it again to 2.5. The
        // Dialog-layer camera and the render-texture camera stay at 10.
        directors.ScreenZoomIn(0.5f, 0.3f);
        Engine.Run(0.4f);
        directors.ScreenZoomIn(0.5f, 0.3f, 0.1f);
        Engine.Run(0.5f);
        Assert.Equal((2.5f, 10f, 10f), (main.orthographicSize, dialog.orthographicSize, texture.orthographicSize));
        Object.Destroy(main.gameObject);
        Camera sameName = NewCamera("Main Camera"), otherName = NewCamera("Effect Camera");
        sameName.orthographicSize = otherName.orthographicSize = 4f;
        // Object.Destroy takes effect at the end of the frame, so a step is needed before the
        // saved origins are used.
        Engine.Step();
        // The origin is restored by camera name: the new "Main Camera" gets the first saved size
        // of 10, while "Effect Camera", which had no saved origin, keeps 4.
        directors.ScreenZoomInToOriginSize(0.3f);
        Engine.Run(0.4f);
        Assert.Equal((10f, 4f), (sameName.orthographicSize, otherName.orthographicSize));

        directors.ScreenMove(new Vector3(3f, 4f, 0f), 0.3f);
        Engine.Run(0.4f);
        Assert.Equal((new Vector3(3f, 4f, 0f), Vector3.zero, Vector3.zero), (sameName.transform.localPosition, dialog.transform.localPosition, texture.transform.localPosition));
        sameName.transform.localPosition = new Vector3(6f, 8f, 0f);
        // The camera is moved to (6, 8) by hand first, to show that the return goes to the saved
        // origin of zero and not to the last target of (3, 4).
        directors.ScreenMoveToOriginPos(0.3f, 0.1f);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, sameName.transform.localPosition);
    }

    [Fact]
    public void AZoomOrMoveToWhereTheCameraAlreadyIsEnds()
    {
        Directors directors = StartDirectors();
        Camera main = NewCamera("Main Camera");
        // A zoom by 1 and a move to zero leave the camera where it is. The later manual changes
        // survive a step, so these effects must already have ended.
        directors.ScreenZoomIn(1f, 0.3f);
        directors.ScreenMove(Vector3.zero, 0.3f);
        Engine.Run(0.4f);
        main.orthographicSize = 4f;
        main.transform.localPosition = new Vector3(1f, 2f, 0f);
        Engine.Step();
        Assert.Equal((4f, new Vector3(1f, 2f, 0f)), (main.orthographicSize, main.transform.localPosition));
    }

    [Fact]
    public void SlowMotionSlowsTimeThenSetsItToOne()
    {
        Directors directors = StartDirectors();
        // After one step the scale is still 1. Three more frames bring it to 0.5, and six after
        // that set it back to 1.
        directors.SlowMotion(0.5f, 0.1f, 0.1f);
        Engine.Step();
        Assert.Equal(1f, Time.timeScale);
        Engine.RunFrames(3);
        Assert.Equal(0.5f, Time.timeScale);
        Engine.RunFrames(6);
        Assert.Equal(1f, Time.timeScale);
    }
}
