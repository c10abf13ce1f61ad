/*
 * Covers leaving the room and the state that outlives it. The maintenance computer's menu sets
 * where access zones lead, zones and doors load scenes or quit, and holding Escape counts down to
 * a quit. Kept controllers survive a reload while scene objects are rebuilt. It also checks the
 * player profile in PlayerPrefs, the screen placement of UI texts, and the web image's loading of
 * a PNG from a file or a local HTTP server. Engine.SceneName, Engine.QuitRequested and Output show
 * the outcome of scene changes and quits.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Photon.Pun;
using PlayerHost;
using StandIn;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Travel, profile, screen and web image: jobs J27 to J31.</summary>
public class TravelTests : GameTest
{
    /// <summary>
    /// Reads the maintenance computer's current screen text.
    /// </summary>
    static string Display { get { return Get<TextMeshPro>("MAINTENANCE TEXT").text; } }

    /// <summary>
    /// Walks left for 70 waits and back for 20, ending at the maintenance computer, where the
    /// display then opens.
    /// </summary>
    static void WalkToTheComputer() { Run("hold A", "wait 70", "release A", "hold S", "wait 20", "release S"); }

    [Fact]
    public void J27_TheComputersMenuSetsAZoneThatTakesThePlayerToItsScene()
    {
        WalkToTheComputer();
        Assert.True(Find("MAINTENANCE DISPLAY").activeSelf);
        Assert.StartsWith("Welcome Engineer. What would you like to access?", Display);
        // Each Alpha key picks a menu entry: 1, 1, 1 opens room maintenance, then the room list,
        // then the first room, which points ERS1 ZONE at its scene and sets its screen material.
        Run("press Alpha1");
        Assert.StartsWith("ROOM MAINTENANCE:", Display);
        Run("press Alpha1");
        Assert.StartsWith("CHOOSE A ROOM:", Display);
        Run("press Alpha1");
        Assert.Equal("SCIFI DEMO/SCIFI-DEMO-NEW", Get<ROOM_ACCESS_ZONE>("ERS1 ZONE").leadsTo);
        Assert.Equal("SCREEN_ROOM_A", Get<Renderer>("ERS1_SCREENA").sharedMaterial.name);
        // X steps back one level and restyles the text to size 0.5 at top left, so Alpha2 then
        // opens the room search; two more X return to the welcome screen.
        Run("press X");
        Assert.Equal(0.5f, Get<TextMeshPro>("MAINTENANCE TEXT").fontSize);
        Assert.Equal(TextAlignmentOptions.TopLeft, Get<TextMeshPro>("MAINTENANCE TEXT").alignment);
        Run("press Alpha2");
        Assert.StartsWith("FIND ROOM:", Display);
        Run("press X", "press X");
        Assert.StartsWith("Welcome Engineer.", Display);
        // Entry 2 and then 1 points ERS2 ZONE at ERS_BASE_ROOM and shows its second screen;
        // walking left into that zone loads the scene, and the room object is gone.
        Run("press Alpha2", "press Alpha1");
        Assert.Equal("ERS_BASE_ROOM", Get<ROOM_ACCESS_ZONE>("ERS2 ZONE").leadsTo);
        Assert.True(Find("ERS2_SCREENB_DISPLAY").activeSelf);

        Run("hold A", "wait 100", "release A");
        Assert.Contains("Scene ERS_BASE_ROOM", Output);
        Assert.Equal("ERS_BASE_ROOM", Engine.SceneName);
        Assert.Null(Find("ROOM"));
    }

    [Fact]
    public void QClosesTheComputerAndWithoutPowerItStaysOff()
    {
        WalkToTheComputer();
        // Q closes the display and clears the static access flag; after walking away, cutting
        // power and walking back, the display stays closed.
        Run("press Q");
        Assert.False(Find("MAINTENANCE DISPLAY").activeSelf);
        Assert.False(ACCESS_MAINTENANCE_COMPUTER.ACCESSING_MAINTENANCE_COMPUTER_RELAY);
        Run("hold D", "wait 40", "release D");
        Console("power off");
        Run("hold A", "wait 40", "release A");
        Assert.False(Find("MAINTENANCE DISPLAY").activeSelf);
    }

    [Fact]
    public void AZoneLoadsNothingWhileItLeadsNowhereOrForAnythingButThePlayer()
    {
        // Only ERS2 ZONE gets a destination; moving the crate into it loads nothing, and the
        // player's walk ends past x = -8 with z between 1.5 and 2.5 while the room scene stays
        // loaded.
        Get<ROOM_ACCESS_ZONE>("ERS2 ZONE").leadsTo = "ERS_BASE_ROOM";
        Console("crate", "move to", "ers2 zone");
        Run("hold A", "wait 170", "release A", "hold W", "wait 40", "release W");
        Assert.True(Find("Player").transform.position.x < -8);
        Assert.InRange(Find("Player").transform.position.z, 1.5f, 2.5f);
        Assert.Equal(RoomScene.Name, Engine.SceneName);
    }

    [Fact]
    public void J28_TheSuiteDoorLoadsItsSceneAndConnectsToTheMultiplayerService()
    {
        // Moving the crate onto the suite door logs the launch, connects the multiplayer service
        // and loads the suite scene; GameController remains while the room's pivot is gone.
        Console("crate", "move to", "SUITE DOOR");
        Assert.Contains("Launching suite..", Output);
        Assert.Contains("PhotonNetwork: connected (stand-in, no server)", Output);
        Assert.True(PhotonNetwork.IsConnected);
        Assert.Contains("Scene Suite", Output);
        Assert.NotNull(Find("GameController"));
        Assert.Null(Find("pivot"));
    }

    [Fact]
    public void ADoorLeadingToQuitLoadsNothingAndTheExitPortalQuits()
    {
        // A door leading to "QUIT" neither loads a scene nor quits, while sending pivot into the
        // exit portal requests a quit and ends Output with "Quit." and a newline.
        Get<ENTER_DOOR>("SUITE DOOR").leadsTo = "QUIT";
        Console("crate", "move to", "SUITE DOOR");
        Assert.Equal(RoomScene.Name, Engine.SceneName);
        Assert.False(Engine.QuitRequested);
        Console("pivot", "move to", "EXIT PORTAL");
        Assert.True(Engine.QuitRequested);
        Assert.EndsWith("Quit." + Environment.NewLine, Output);
    }

    [Fact]
    public void J28_WalkingOutThroughTheExitShowsTheEscapeBannerAndRPutsThePlayerBack()
    {
        // Walking forward for 270 waits leaves through the exit and shows the escape banner; R
        // puts the player back at the origin.
        Run("hold W", "wait 270", "release W");
        Assert.Equal("CONGRATULATIONS, YOU ESCAPED!", Text("MESSAGE_INFO"));
        Run("press R");
        Assert.Equal(Vector3.zero, Find("Player").transform.position);
    }

    [Fact]
    public void J28_HoldingEscapeCountsDownAndQuits()
    {
        Run("hold Escape", "wait 1250");
        // Lines are split on '\n' with any trailing '\r' trimmed, so they match on either line
        // ending; the hold prompt must come before the goodbye.
        string[] lines = Output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        int hold = Array.IndexOf(lines, "[LAST_MESSAGE] HOLD ESCAPE TO QUIT.");
        int bye = Array.IndexOf(lines, "[LAST_MESSAGE] BYE BYE! Play again soon!");
        Assert.True(hold > 0 && bye > hold);
        // Output ends with a newline, so the last split element is empty and "Quit." is the one
        // before it.
        Assert.Equal("Quit.", lines[lines.Length - 2]);
    }

    [Fact]
    public void ReleasingEscapeEarlyCancelsTheCountdown()
    {
        // Releasing after 150 waits clears the message, sets QUIT_COUNTER back to 0 and requests
        // no quit.
        Run("hold Escape", "wait 150", "release Escape");
        Assert.Equal("", Text("LAST_MESSAGE"));
        Assert.Equal(0, MODULE_INTERACTION.QUIT_COUNTER);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void J28_OnAReloadTheKeptControllersStayAndTheirCopiesRemoveThemselves()
    {
        Assert.True(Get<AudioSource>("RoomController").isPlaying);
        // These objects are taken before the reload so that their identity can be compared after
        // it.
        GameObject controller = Find("GameController"), ui = Find("UI"), pivot = Find("pivot");
        // Pointing the suite door back at the room scene reloads it; the same GameController and
        // UI remain as the only ones of their kind, and a single SIM_CONTROLLER is left.
        Get<ENTER_DOOR>("SUITE DOOR").leadsTo = RoomScene.Name;
        Console("crate", "move to", "SUITE DOOR");
        Assert.Contains("Scene " + RoomScene.Name, Output);
        Assert.Same(controller, Object.FindObjectsOfType<GAME_CONTROLLER>().Single().gameObject);
        Assert.Same(ui, Object.FindObjectsOfType<UI_CONTROLLER>().Single().gameObject);
        Assert.Single(Object.FindObjectsOfType<SIM_CONTROLLER>());
        // Unity's bool conversion is false for a destroyed object, so the old pivot must be
        // destroyed while a new pivot is found.
        Assert.False(pivot);
        Assert.NotNull(Find("pivot"));
    }

    [Fact]
    public void J29_TheProfileIsStoredOnAFirstRunAndReadBackOnTheNext()
    {
        // A first run stores 1000 money and the Engineer rank and writes PlayerPrefs.json under
        // dataPath.
        Assert.Equal(1000f, PlayerPrefs.GetFloat("PLAYER_MONEY"));
        Assert.Equal("Engineer", PlayerPrefs.GetString("PLAYER_RANK"));
        Assert.True(File.Exists(Path.Combine(dataPath, "PlayerPrefs.json")));

        // Changed values are read back after a restart: the rank reaches the static relay and the
        // computer's greeting, and the money reaches the GameController's PLAYER_CONTROLLER.
        PlayerPrefs.SetString("PLAYER_RANK", "Captain");
        PlayerPrefs.SetFloat("PLAYER_MONEY", 250);
        Program.Start();
        Run("wait 1");
        Assert.Equal("Captain", PLAYER_CONTROLLER.PLAYER_RANK_RELAY);
        Assert.Equal(250f, Get<PLAYER_CONTROLLER>("GameController").PLAYER_MONEY);
        WalkToTheComputer();
        Assert.StartsWith("Welcome Captain.", Display);
    }

    [Fact]
    public void J30_TheTextsArePlacedFromTheScreenSizeAndMessagesShow()
    {
        // Expected screen positions of the texts, and a logo alpha of 128 out of 255.
        Assert.Equal(new Vector3(120, 1025, 0), Find("EDIT_MODE").transform.position);
        Assert.Equal(new Vector3(960, 160, 0), Find("LAST_MESSAGE").transform.position);
        Assert.Equal(new Vector3(1730, 1045, 0), Find("TITLE").transform.position);
        Assert.Equal(128 / 255f, Get<UnityEngine.UI.RawImage>("LOGO").color.a, 3);
        // Each "ui" step names an object, a component method and a text argument separated by '|';
        // each call shows up in Output under its message field.
        Run("ui UI|UI_CONTROLLER.ShowMessage|hello", "ui CORE_CONSOLE|CORE_DEBUG.DebugFeedback|hi");
        Assert.Contains("[MESSAGE_INFO] hello", Output);
        Assert.Contains("[LAST_MESSAGE] hi", Output);
    }

    /// <summary>
    /// Builds a 24-byte buffer with a fixed header followed by a size, enough for the image loader
    /// to read a width and height. Each dimension is a single byte, at offsets 19 and 23, with the
    /// bytes before it left zero, so only values up to 255 come through; Png(16, 2) stores 16 and
    /// 2.
    /// </summary>
    static byte[] Png(int width, int height)
    {
        var png = new byte[24];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
        png[19] = (byte)width;
        png[23] = (byte)height;
        return png;
    }

    static Texture ImageFrom(string url)
    {
        // A copy keeps the scene's own WEB IMAGE on its url; after the url is set, two waits let
        // the load finish before the texture is read from the copy's renderer.
        GameObject copy = Object.Instantiate(Find("WEB IMAGE"));
        copy.GetComponent<MOD_RENDER_URL_IMAGE>().url = url;
        Run("wait 2");
        return copy.GetComponent<Renderer>().sharedMaterial.mainTexture;
    }

    [Fact]
    public void J31_TheWebImageShowsThePngAtItsUrlFromAFileOrALocalServer()
    {
        // After one wait the scene's own web image already shows an 8 by 4 texture.
        Run("wait 1");
        Assert.Equal(8, Get<Renderer>("WEB IMAGE").sharedMaterial.mainTexture.width);
        Assert.Contains(" texture=8x4 ", Program.Show("WEB IMAGE"));

        string file = Path.Combine(dataPath, "image.png");
        Directory.CreateDirectory(dataPath);
        File.WriteAllBytes(file, Png(16, 2));
        Texture local = ImageFrom("file://" + file);
        Assert.Equal(16, local.width);
        Assert.Equal(2, local.height);

        // Binding to port 0 makes the system choose a free loopback port, which is read and then
        // released so the HTTP listener can take it.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add("http://localhost:" + port + "/");
        server.Start();
        // The background task answers exactly one request with a 3 by 5 PNG and closes the
        // response; the server is disposed when the test ends.
        Task.Run(async () =>
        {
            HttpListenerContext context = await server.GetContextAsync();
            byte[] body = Png(3, 5);
            await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
            context.Response.Close();
        });
        Texture served = ImageFrom("http://localhost:" + port + "/image.png");
        Assert.Equal(3, served.width);
        Assert.Equal(5, served.height);
    }
}
