/*
 * Tests the mode-selection screen: SelectionScene chooses between gamepad and demo mode, and
 * PlayerControlsSwitch reports whether a pad is connected. Selection takes joystick names in slot
 * order and sets the two static PlayerControlsSwitch flags before building, so each test starts
 * from the same values. The tests check that a named pad in the first slot enables gamepad mode
 * and that setString decides which selector shows. They also check that loadScene opens Missions
 * or DemoSceneSelection, that the pad dialogue shows once, and that GamePadTest echoes the pad
 * name and the last input.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeSelectTests
{
    SelectionScene select;
    PlayerControlsSwitch controls;

    void Selection(params string[] pads)
    {
        Scene.Fresh("SelectionScene");
        PlayerControlsSwitch.is_gamePad_dialogue = true;
        PlayerControlsSwitch.isGamePadStatus = false;
        // Each string fills one joystick slot; an empty string leaves that slot without a pad.
        Host.Joysticks(pads);
        Scene.MainCamera();
        select = Scene.Make<SelectionScene>("Selection");
        select.tex = Scene.Object("NoPadText", false);
        select.GamePadButton = Scene.Make<Button>("GamePad").gameObject;
        select.GamePadSelector = Scene.Object("GpSelector", false);
        select.DemoSlectr = Scene.Object("DemoSelector", false);
        controls = Scene.Make<PlayerControlsSwitch>("Controls");
        controls.statusText = Scene.Make<Text>("Status");
        controls.gamepad_status = Scene.Make<Text>("PadStatus");
        controls.gamepad_dialogue = Scene.Object("PadDialogue", false);
        Host.Step();
    }

    [Fact]
    public void PadEnablesGamepadModeAndSelectorsSwitch()
    {
        Selection("Xbox Pad");
        Assert.True(select.DemoSlectr.activeSelf && !select.GamePadSelector.activeSelf);
        Assert.True(controls.gamepad_dialogue.activeSelf);
        Assert.Equal("Connected!", controls.statusText.text);
        Assert.Equal("Gamepad : Connected!", controls.gamepad_status.text);
        Assert.True(select.GamePadButton.GetComponent<Button>().interactable);
        Assert.False(select.tex.activeSelf);

        // setString shows one selector and hides the other; each call switches the pair.
        select.setString("gp");
        Assert.True(select.GamePadSelector.activeSelf && !select.DemoSlectr.activeSelf);
        select.setString("demo");
        Assert.True(select.DemoSlectr.activeSelf && !select.GamePadSelector.activeSelf);
        select.setString("gp");
        select.loadScene();
        Host.Step();
        Assert.Equal("Missions", Application.loadedLevelName);
    }

    [Fact]
    public void WithoutAPadInTheFirstSlotGamepadModeStaysShut()
    {
        // A pad named only in the second slot counts as no pad. Gamepad mode stays off, the button
        // can't be pressed and the no-pad text shows.
        Selection("", "Xbox Pad");
        Assert.False(PlayerControlsSwitch.isGamePadStatus);
        Assert.Equal("Disonnected!", controls.statusText.text);
        Assert.Equal("Gamepad : Disonnected!", controls.gamepad_status.text);
        Assert.False(select.GamePadButton.GetComponent<Button>().interactable);
        Assert.True(select.tex.activeSelf);
        select.setString("gp");
        select.loadScene();
        Host.Step();
        // With no pad, choosing "gp" loads nothing, but "demo" still opens its scene.
        Assert.Empty(Host.loads);
        select.setString("demo");
        select.loadScene();
        Host.Step();
        Assert.Equal("DemoSceneSelection", Application.loadedLevelName);
    }

    [Fact]
    public void DialogueShowsOnceTouchChoiceIsSavedAndBackOpensMenu()
    {
        Selection("Pad");
        Assert.True(controls.isTouchControls);
        // Turning touch off saves 0 under "GameControls". A second switch built afterwards is
        // expected to keep its dialogue hidden and to start with touch off, so the dialogue shows
        // only once.
        controls.isTouchControls = false;
        Assert.Equal(0, PlayerPrefs.GetInt("GameControls"));
        Host.Building();
        PlayerControlsSwitch again = Scene.Make<PlayerControlsSwitch>("Controls2");
        again.gamepad_dialogue = Scene.Object("PadDialogue2", false);
        Host.Step();
        Assert.False(again.gamepad_dialogue.activeSelf);
        Assert.False(again.isTouchControls);
        // Joystick button 11 acts as back and opens menu2.
        Host.Press("joystick button 11");
        Host.Step();
        Assert.Equal("menu2", Application.loadedLevelName);
    }

    [Fact]
    public void GamePadTestShowsPadAndLastInput()
    {
        Scene.Fresh("GamePadTest");
        GamePadTest pad = Scene.Make<GamePadTest>("Test");
        pad.Axisnmae = Scene.Make<Text>("Input");
        pad.Axisnmae2 = Scene.Make<Text>("Name");
        Host.Joysticks("Pad X");
        Host.Axis("Horizontal", 0.5f);
        Host.Step();
        Assert.Equal("Pad X", pad.Axisnmae2.text);
        // Axis input is shown as the lowercased axis name followed by its value: "Horizontal" at
        // 0.5 becomes "horizontal0.5".
        Assert.Equal("horizontal0.5", pad.Axisnmae.text);
        // The axis is zeroed first so the button press is the last input shown.
        Host.Axis("Horizontal", 0);
        Host.Press("joystick button 3");
        Host.Step();
        Assert.Equal("joystick button 3", pad.Axisnmae.text);
    }
}
