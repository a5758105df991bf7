/*
 * Drives the mission scene's dialogue and tutorial flows. The first test builds a SetDialogues
 * container and an ObjectiveTrigger zone at runtime, then walks the player into the zone. It
 * advances the lines through the dialogue manager, checking text, portrait, audio clip, camera
 * point and the objects switched on start and on close. The second test loads level 1, mission 0
 * and moves the player onto markers, pickups and enemies in turn, checking each tutorial message.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
    [Fact]
    public void ATriggeredConversationShowsEachLineThenClosesWithItsLists()
    {
        var s = LoadMission();
        // Stops the enemy spawner's scheduled calls so no spawned enemy reaches the player during
        // the conversation.
        s.Enemies.CancelInvoke();
        EngineHost.RunSeconds(2.5f);
        // Door and Lamp start inactive; the conversation's start and close lists are expected to
        // switch them on.
        var door = Scenes.Go("Door", null, false);
        var lamp = Scenes.Go("Lamp", null, false);
        var faces = new[] { new Sprite { name = "scout" }, new Sprite { name = "captain" } };
        var lines = new[] { Scenes.Clip("scout line"), Scenes.Clip("captain line") };
        Transform[] points = { Scenes.Go("CamPointA", new Vector3(5, 5, 5)).transform, Scenes.Go("CamPointB", new Vector3(-5, 5, 5)).transform };
        GameObject talk = null;
        EngineHost.Build(() =>
        {
            // The container starts inactive and is handed to the trigger as DialougesContainer.
            talk = Scenes.Go("ScoutTalk", null, false);
            var d = talk.AddComponent<SetDialogues>();
            d.DialogSystem = s.DialogSystem;
            d.setDialogues = new[] { "Scout: Tracks lead north.", "Captain: Follow them." };
            d.setSprites = faces; d.setTotalSprites = 2; d.setSpriteindex = new[] { 0, 1 };
            d.setaudioDialogues = lines; d.AudioDialouges = true; d.setTotalDialogues = 2;
            d.MoveCamera = true; d.Camera_Transforms = points; d.Index_Camera_Transforms = new[] { 0, 1 };
            d.TextDialoGComplete = "Move out.";
            d.Enable_GameOBJs_OnStart = true; d.GameOBJ_EnableOnStart = new[] { lamp };
            d.Enable_GameOBJs_OnClose = true; d.GameOBJ_EnableOnClose = new[] { door };
            // DialogSystem is in the close list, so after the last line the shared dialogue object
            // turns itself off.
            d.Disable_GameOBJs_OnClose = true; d.GameOBJ_DisableOnClose = new[] { s.DialogSystem };
            var zone = Scenes.Go("ScoutZone", new Vector3(0, 0, 20));
            Scenes.Collider<SphereCollider>(zone, true, 1f);
            var t = zone.AddComponent<ObjectiveTrigger>();
            t.TriggerTypeDialouges = true; t.DialougesContainer = talk;
        });
        EngineHost.Step();
        // This puts the player inside the 1-unit trigger sphere at z = 20, and 0.3 s lets the
        // conversation open.
        s.Player.transform.position = new Vector3(0, 0, 20);
        EngineHost.RunSeconds(0.3f);
        var dm = s.Dialogues;
        // The container stays off, while the lamp from the start list and the shared DialogSystem
        // are on.
        Assert.False(talk.activeSelf);
        Assert.True(lamp.activeSelf && s.DialogSystem.activeSelf);
        Assert.Equal(("Scout: Tracks lead north.", "scout", "scout line"), (dm.DialogueText.text, dm.DialogueImage.sprite.name, dm.DialogueAudio.clip.name));
        Assert.Equal(points[0].position, dm.CameraToMove.position);
        dm.NextDialogue();
        Assert.Equal(("Captain: Follow them.", "captain", "captain line"), (dm.DialogueText.text, dm.DialogueImage.sprite.name, dm.DialogueAudio.clip.name));
        Assert.Equal(points[1].position, dm.CameraToMove.position);
        // The door stays off until the conversation closes.
        Assert.False(door.activeSelf);
        dm.NextDialogue();
        // Advancing past the last line shows TextDialoGComplete and applies the close lists.
        Assert.Equal("Move out.", dm.DialogueText.text);
        Assert.True(door.activeSelf && !s.DialogSystem.activeSelf);
    }

    [Fact]
    public void TutorialStepsAdvanceWithTheirMessages()
    {
        // Level 1 with mission 0 puts the scene into tutorial mode.
        var s = LoadMission(1, 0);
        Assert.True(s.Tutorial);
        Assert.Equal("Welcome To The Lost Islands . Press Play to begin The Tutorial", s.TutoMessage.details.text);
        // Calling disableclick and then clickked dismisses the welcome message. Afterwards
        // clicking is enabled, time runs at normal speed and the message animator has received
        // hidemsg.
        s.Health.disableclick();
        s.TutoMessage.clickked();
        Assert.True(s.Click.enabled);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("hidemsg", s.TutoMessage.GetComponent<Animator>().History);
        // The player is made immortal so the tutorial enemies cannot end the run.
        s.Health.Immortal = true;

        // Standing on the objectives object starts the first tutorial step.
        s.Player.transform.position = s.Objectives.transform.position;
        EngineHost.RunFrames(2);
        Assert.StartsWith("Your Goal Is To Kill All Three Enemies", s.Tuto.details.text);
        Assert.All(s.TutoEnemies, e => Assert.True(e.activeSelf));
        // 100 bullet damage is expected to kill each tutorial enemy, and 1.2 s lets the step
        // register the kills.
        foreach (var e in s.TutoEnemies) e.GetComponent<EnemyHealth>().TakeDamageBullet(100);
        EngineHost.RunSeconds(1.2f);
        Assert.StartsWith("Oh So you have learned How to Kill", s.Tuto.details.text);
        Assert.True(s.TutoMarkers[1].activeSelf);

        s.Player.transform.position = s.TutoMarkers[1].transform.position;
        EngineHost.RunFrames(2);
        // Reaching marker 1 hides it and starts the refill step.
        Assert.False(s.TutoMarkers[1].activeSelf);
        Assert.StartsWith("To Refill Bullets", s.Tuto.details.text);
        Assert.All(s.TutoBullets, b => Assert.True(b.activeSelf));
        s.Player.transform.position = s.TutoBullets[0].transform.position;
        // Stepping onto the first bullet pickup completes the refill step.
        EngineHost.RunFrames(3);
        Assert.StartsWith("Good You Now know how to refill the bullets", s.Tuto.details.text);

        s.Player.transform.position = s.TutoMarkers[2].transform.position;
        EngineHost.RunFrames(2);
        Assert.StartsWith("Now More Enemies Will Emerge", s.Tuto.details.text);
        // Step 3 is the score step.
        Assert.Equal(3, s.Tuto.currentobjective);
        // The step asks for a score of 200: the enemies that emerge bring it there.
        for (int t = 0; t < 60 && s.Tuto.currentobjective == 3; t++)
        {
            // Each pass waits a second for spawns, then kills every active pooled enemy. The loop
            // runs at most 60 passes and stops as soon as the step moves on.
            EngineHost.RunSeconds(1f);
            KillActive(s);
        }
        // The final score must be exactly 200.
        Assert.Equal(200, CompleteProject.ScoreManager.score);
        Assert.StartsWith("Congrats you Have Eliminated the Danger", s.Tuto.details.text);
        Assert.True(s.TutoMarkers[3].activeSelf);
    }
}
