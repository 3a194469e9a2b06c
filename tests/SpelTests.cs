/*
 * Plays the game end to end as a separate process for each test. Speler drives it with clicks and
 * held keys and reads pixel colours and OCR text from its window. Each test opens its game with
 * Speler.Start in a using block, so the process is stopped when the test ends. StartLevel checks
 * that a level has appeared, and RijNaarLevel2 uses it to finish level 1. Parallel runs are
 * switched off for the assembly, so only one game at a time gets the shared mouse and keyboard.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Elke taak uit het menu zoals een speler die doet: het spel als eigen programma, muis en toetsen via X
public class SpelTests
{
    /// <summary>
    /// The colour at (290, 558) for each of the three maps, which StartLevel uses to tell which map
    /// is loaded.
    /// </summary>
    const int Map1 = 0x5A2800, Map2 = 0x64320A, Map3 = 0x6E3C14;

    static float Tijd(Speler speler)
    {
        // OCR drops spaces, so the HUD reads as "LEVEL:1TIME:" followed by the number. Parsing
        // with the invariant culture takes a dot as the decimal point.
        string hud = speler.Lees(660, 5, 140, 60);
        return float.Parse(hud.Substring(hud.IndexOf("TIME:") + 5), CultureInfo.InvariantCulture);
    }

    static void StartLevel(Speler speler, int kaart, int level)
    {
        // The car colour at (375, 450) shows that the level is drawn, and loading may take up to
        // 10 seconds.
        Assert.True(Speler.Wacht(() => speler.Kleur(375, 450) == Speler.Auto, 10000));
        Assert.Equal(kaart, speler.Kleur(290, 558));
        Assert.StartsWith("LEVEL:" + level + "TIME:", speler.Lees(660, 5, 140, 60));
    }

    // Start, rijdt level 1 uit en kiest Next
    static void RijNaarLevel2(Speler speler)
    {
        // (590, 262) is Start. Up is held until the level-complete screen appears, then (550, 437)
        // picks Next.
        speler.Klik(590, 262);
        StartLevel(speler, Map1, 1);
        Assert.True(speler.Houd("Up", 15000, () => speler.Kleur(700, 50) == Speler.LevelGehaald));
        speler.Klik(550, 437);
        StartLevel(speler, Map2, 2);
    }

    [Fact]
    public void StartToontHetMenu()
    {
        using (var speler = Speler.Start())
        {
            speler.Beweeg(700, 500);
            Thread.Sleep(1500);
            // The five menu buttons are 130 pixels apart from x 20, and each is sampled 50 pixels
            // in at y 255.
            Assert.Equal(new[] { 0x8C003C, 0xC8C800, 0x0000DC, 0x00C8C8, 0x00C800 }, new[] { 20, 150, 280, 410, 540 }.Select(x => speler.Kleur(x + 50, 255)));
            Assert.Equal(0xED0000, speler.Kleur(700, 500));
            speler.Beweeg(300, 400);
            Assert.Equal(0xED0000, speler.Kleur(300, 400));
            Assert.Equal(Speler.Menu, speler.Kleur(700, 500));
            Assert.Equal("Difficulty:Toughride", speler.Lees(0, 550, 420, 50));
        }
    }

    [Fact]
    public void HowtoEnHighscoreGaanTerugNaarHetMenu()
    {
        using (var speler = Speler.Start())
        {
            speler.Klik(460, 262);
            Assert.Equal(Speler.Howto, speler.Kleur(700, 50));
            speler.Klik(70, 57);
            Assert.Equal(Speler.Menu, speler.Kleur(700, 50));
            speler.Klik(200, 262);
            Assert.Equal(Speler.Highscore, speler.Kleur(700, 50));
            speler.Klik(70, 537);
            Assert.Equal(Speler.Menu, speler.Kleur(700, 50));
        }
    }

    [Fact]
    public void ExitStoptHetSpel()
    {
        using (var speler = Speler.Start())
        {
            speler.Klik(70, 262);
            Assert.True(Speler.Wacht(() => speler.Gestopt, 10000));
        }
    }

    [Fact]
    public void StartSpeeltLevel1()
    {
        using (var speler = Speler.Start())
        {
            speler.Klik(590, 262);
            StartLevel(speler, Map1, 1);
            Assert.Equal(Speler.Gras, speler.Kleur(600, 300));
            Assert.Equal(3, speler.Levens);
            float tijd = Tijd(speler);
            Assert.InRange(tijd, 25, 30);
            Thread.Sleep(1000);
            Assert.InRange(Tijd(speler), 20, tijd - 0.5f);
        }
    }

    [Fact]
    public void DeAutoRijdtStuurtEnToetert()
    {
        using (var speler = Speler.Start())
        {
            speler.Klik(590, 262);
            StartLevel(speler, Map1, 1);
            // This is the rightmost water pixel on row 558. The car stays drawn at (375, 450), so
            // driving forward must shift the pond at least 50 pixels left.
            int vijver = speler.Zoek(Speler.Water, 558, true);
            speler.Houd("Up", 400);
            int vooruit = speler.Zoek(Speler.Water, 558, true);
            Assert.InRange(vooruit, 0, vijver - 50);
            Assert.Equal(Speler.Auto, speler.Kleur(375, 450));
            speler.Houd("Down", 400);
            Assert.InRange(speler.Zoek(Speler.Water, 558, true), vooruit + 20, vijver);
            speler.Houd("Down", 2500);
            Assert.False(speler.Gestopt);
            Assert.Equal(0x46321E, speler.Kleur(400, 300));
            speler.Houd("Left", 500);
            speler.Houd("Up", 300);
            Assert.NotEqual(Speler.Auto, speler.Kleur(375, 450));
            Assert.Contains(Enumerable.Range(0, 20), i => speler.Zoek(Speler.Auto, 440 - i * 5) >= 0);
            speler.Houd("space", 300);
            Assert.False(speler.Gestopt);
        }
    }

    [Fact]
    public void WaterKostLevensEnStartSpeeltDaarnaWeerMap1()
    {
        using (var speler = Speler.Start())
        {
            RijNaarLevel2(speler);
            // Level 2 starts with three lives. Each pass steers right and holds Up until the HUD
            // shows one life fewer, then checks that the car is back and the clock reset to
            // between 28 and 30.
            for (int levens = 2; levens >= 1; levens--)
            {
                speler.Houd("Right", 500);
                Assert.True(speler.Houd("Up", 5000, () => speler.Levens == levens));
                Assert.Equal(Speler.Auto, speler.Kleur(375, 450));
                Assert.InRange(Tijd(speler), 28, 30);
            }
            speler.Houd("Right", 500);
            // The last life ends on the game-over screen. (200, 437) returns to the menu, and a
            // new start is map 1 with three lives.
            Assert.True(speler.Houd("Up", 5000, () => speler.Kleur(700, 50) == Speler.GameOver));
            speler.Klik(200, 437);
            Assert.Equal(Speler.Menu, speler.Kleur(700, 50));
            speler.Klik(590, 262);
            StartLevel(speler, Map1, 1);
            Assert.Equal(3, speler.Levens);
        }
    }

    [Fact]
    public void DeTijdLooptAfOpMassacre()
    {
        using (var speler = Speler.Start())
        {
            speler.Klik(330, 262);
            speler.Klik(330, 362);
            speler.Klik(70, 537);
            Assert.Equal("Difficulty:Massacre", speler.Lees(0, 550, 420, 50));
            speler.Klik(590, 262);
            StartLevel(speler, Map1, 1);
            // On Massacre the clock starts between 20 and 25, and with no input the game-over
            // screen must appear within 45 seconds.
            Assert.InRange(Tijd(speler), 20, 25);
            Assert.True(Speler.Wacht(() => speler.Kleur(700, 50) == Speler.GameOver, 45000));
            speler.Klik(200, 437);
            Assert.Equal(Speler.Menu, speler.Kleur(700, 50));
        }
    }

    [Fact]
    public void DeFinishLeidtDoorDrieLevelsNaarHetMenu()
    {
        using (var speler = Speler.Start())
        {
            RijNaarLevel2(speler);
            Assert.True(speler.Houd("Up", 20000, () => speler.Kleur(700, 50) == Speler.LevelGehaald));
            speler.Klik(550, 437);
            StartLevel(speler, Map3, 3);
            // After level 3 the menu colour returns at (700, 500), and the closing message is read
            // across the top 60 pixels.
            Assert.True(speler.Houd("Up", 25000, () => speler.Kleur(700, 500) == Speler.Menu));
            Assert.Equal("CONGRATULATIONS,YOUFINISHEDTHEGAME!", speler.Lees(0, 0, 800, 60));
        }
    }
}
