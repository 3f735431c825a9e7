using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays what Unity and the scenes do. The splash scene with the game's services first, then
// scene 1 with the ball, and the end screen when the run ends. Each start is the game's first: the
// save lives in a fresh folder, seeded with the key points of earlier runs.
Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "example-save-" + Environment.ProcessId);
GameDataController.Save(new SaveGame { KeyCounterPoints = 75 }, GPSSaveGame.SAVE_NAME);
SignInService.Ranks["Highscore"] = 7;
AdsService.AdReady = true;

Scenes.Services();
var splash = Scenes.Splash();
while (SceneManager.lastLoaded != 1)
    Host.Step();
Console.WriteLine($"Splash asked for scene {SceneManager.lastLoaded} after {Time.time:0.##} s; signed in: {GameCenter.Instance.LoggedIn}");

UnityEngine.Object.Destroy(splash.gameObject);
var player = Scenes.Level();
var camera = Camera.main;
Host.Run(3f);
Console.WriteLine($"Ball at {player.transform.position}, camera rig at {camera.transform.parent.position}, field of view {camera.fieldOfView}");
Console.WriteLine($"Pickups taken: multiplier x{player.ScoreMultiplier}, speed slowed to {player.Speed}");

var end = Scenes.EndScreen();
var keys = end.GetComponentInChildren<KeyCountUI>();
Host.Run(2f);
Console.WriteLine($"End screen: score {end.CounterText.text}, best {end.HSCounterText.text}, new high score: {end.NewHighScore.activeSelf}, rank {end.RankText.text}");
Console.WriteLine($"Keys {keys.KeyCountText.text}, progress {keys.ProgressText.text} ({keys.ProgressImage.fillAmount:0.##} of the bar), got key: {keys.GotKeyEffect.state}");
Console.WriteLine($"Share picture: {end.ShareImage.transform.parent.gameObject.activeSelf}, screen recording: {end.ReplayKitButton.activeSelf}, video ad offered: {keys.RandomVideoAdButton.activeSelf}");
Console.WriteLine($"Saved: {File.ReadAllText(Path.Combine(Application.persistentDataPath, GPSSaveGame.SAVE_NAME))}");
Directory.Delete(Application.persistentDataPath, true);
