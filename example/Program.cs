/*
 * Builds the scene, runs 8 and then 640 frames (0.25 s and 20 s), and prints weapon counts,
 * health-bar widths and the score; then it clicks through the daily-reward and best-score menus by
 * invoking onClick and prints the gold and best-score text they leave.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the part of the Unity scene and player loop: builds the scene and runs its frames.
var s = Scene.Build();
s.Run(0.25f);
Console.WriteLine("Enemy picked up " + s.enemy.ParentWeaponds.childCount + " weapons");
s.Run(20);
Console.WriteLine("Enemy holds " + s.enemy.ParentWeaponds.childCount + " weapons, health " + s.enemy.ScriptsHealth.HealthBar.localScale.x);
Console.WriteLine("Player holds " + s.playerWeaponds.childCount + " weapons, health " + s.player.ScriptsHealth.HealthBar.localScale.x);
Console.WriteLine("Score: " + s.game.Score);

s.menu.btShowDailyReward.onClick.Invoke();
// Today's day is the first active day button. Once today is claimed none is active, and Find gives
// null.
Button day = Array.Find(s.Days, b => b.gameObject.activeSelf);
Console.WriteLine(day == null ? "No day to claim today" : "Claimed day " + (Array.IndexOf(s.Days, day) + 1));
day?.onClick.Invoke();
s.menu.btCloseDailyReward.onClick.Invoke();
Console.WriteLine("Gold: " + PlayerPrefs.GetInt(KeySave.Gold, 0));

s.menu.btShowBest.onClick.Invoke();
Console.WriteLine(s.menu.txtBestScore.text);
s.menu.btCloseBest.onClick.Invoke();
Engine.Step(Scene.Frame);
