/*
 * Tests the game's rules inside this process, against one Game1 that InProcesSpel starts once for
 * the whole "InProces" collection. OptiesTests clicks through the options screen and checks screen
 * colours, OCR text and the static MediaPlayer and SoundEffect volumes. RegelTests builds small
 * tile maps from text, places its own Car on a tile and runs single frames, then checks speed,
 * lives, level and which sounds started. xUnit builds a new RegelTests for each test, so the car,
 * sounds and clock start fresh while the game window stays shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using WindowsGame2;
using Xunit;

// Game1 in dit proces: voor de volumes, en een echte GraphicsDevice en geluiden voor Map, Car en Geluid
public sealed class InProcesSpel : IDisposable
{
    /// <summary>
    /// Created once for the collection: InProces runs Game1 on its own thread and waits for the
    /// menu, so every test in the collection drives that same window.
    /// </summary>
    internal readonly Speler Speler = Speler.InProces();
    public void Dispose() => Speler.Dispose();
}

[CollectionDefinition("InProces")]
public class InProcesCollectie : ICollectionFixture<InProcesSpel> { }

[Collection("InProces")]
public class OptiesTests
{
    readonly Speler speler;
    public OptiesTests(InProcesSpel spel) { speler = spel.Speler; }

    [Fact]
    public void OptiesZettenMoeilijkheidEnVolumes()
    {
        speler.Klik(330, 262);
        Assert.Equal(Speler.Opties, speler.Kleur(700, 50));
        speler.Klik(330, 162);
        Assert.Equal("Easyride", speler.Lees(400, 225, 300, 50));
        speler.Klik(330, 362);
        Assert.Equal("Massacre", speler.Lees(400, 225, 300, 50));
        speler.Klik(330, 262);
        Assert.Equal("Toughride", speler.Lees(400, 225, 300, 50));

        float muziek = MediaPlayer.Volume;
        speler.Klik(70, 312);
        Assert.Equal(muziek - 0.1f, MediaPlayer.Volume, 3);
        speler.Klik(70, 212);
        Assert.Equal(muziek, MediaPlayer.Volume, 3);

        // effecten blijven tussen 0.05 en 1
        speler.Klik(200, 312);
        // One click down from the default of 1 gives 0.95, so effects step by 0.05, and two clicks
        // up from 0.95 must stop at 1.
        Assert.Equal(0.95f, SoundEffect.MasterVolume, 3);
        speler.Klik(200, 212);
        speler.Klik(200, 212);
        Assert.Equal(1f, SoundEffect.MasterVolume, 3);
        SoundEffect.MasterVolume = 0.05f;
        speler.Klik(200, 312);
        Assert.Equal(0.05f, SoundEffect.MasterVolume, 3);
        // The volume is static and shared, so it is put back for the other tests in the
        // collection.
        SoundEffect.MasterVolume = 1f;

        speler.Klik(70, 537);
        Assert.Equal(Speler.Menu, speler.Kleur(700, 50));
    }
}

[Collection("InProces")]
public class RegelTests
{
    /// <summary>
    /// Reads Geluid's private start stamp. Gespeeld counts a sound as played once this is nonzero,
    /// so newly built sounds read as silent.
    /// </summary>
    static readonly FieldInfo start = typeof(Geluid).GetField("_start", BindingFlags.NonPublic | BindingFlags.Instance);
    readonly Speler speler;
    readonly torvovo.Game1 spel;
    readonly Car auto;
    readonly Geluid crash, bonus, sirene, hek, plons, spijker, toeter;
    /// <summary>
    /// The clock in seconds starts at 10 in each test and only grows, so each GameTime is later
    /// than the one before.
    /// </summary>
    double tijd = 10;

    public RegelTests(InProcesSpel inProces)
    {
        speler = inProces.Speler;
        spel = speler.Spel;
        auto = new Car(spel.Content.Load<Texture2D>("Game sprites/Auto"), new Vector2(100, 450), 100);
        Geluid Laad(string naam) => new Geluid(spel.Content.Load<SoundEffect>("Muziek/" + naam));
        crash = Laad("crashSound");
        bonus = Laad("pop");
        sirene = Laad("Sirene");
        hek = Laad("Woodsnap");
        plons = Laad("Splash");
        spijker = Laad("Spikestrip");
        toeter = Laad("Horn");
    }

    Map Kaart(string rijen)
    {
        string bestand = Path.GetTempFileName();
        File.WriteAllText(bestand, rijen);
        var map = new Map(spel);
        map.LoadContent(bestand);
        map.TIJDOVER = 30;
        map.LEVEL = 1;
        return map;
    }

    // Zet de auto midden op een tegel en doet een frame zoals Game1: eerst Car, dan Map
    void Rijd(Map map, int kolom, double seconden, int rij = 0)
    {
        // Tiles are 36 pixels, so kolom 2 puts the car at x = 90, the centre of the third tile.
        auto.carPosition = new Vector2(kolom * 36 + 18, rij * 36 + 18);
        tijd += seconden;
        var frame = new GameTime(TimeSpan.FromSeconds(tijd), TimeSpan.FromSeconds(seconden));
        auto.Update(frame, toeter);
        map.playerCollisionShizzle(frame, auto, crash, bonus, sirene, hek, plons, spijker);
    }

    // De geluiden die sinds de start gespeeld zijn (Geluid onthoudt wanneer het speelde)
    string Gespeeld()
    {
        var geluiden = new[] { ("crash", crash), ("bonus", bonus), ("sirene", sirene), ("hek", hek), ("plons", plons), ("spijker", spijker) };
        return string.Join(" ", geluiden.Where(g => (int)start.GetValue(g.Item2) != 0).Select(g => g.Item1));
    }

    /// <summary>
    /// Each case is a one-tile map: for example, tile 22 stops the car and starts both crash and
    /// siren, and tile 16 slows it to 350 with the fence sound.
    /// </summary>
    [Theory]
    [InlineData(0, 250, "")]
    [InlineData(3, 500, "")]
    [InlineData(17, 0, "crash")]
    [InlineData(22, 0, "crash sirene")]
    [InlineData(16, 350, "hek")]
    public void TegelBepaaltSnelheidEnGeluid(int tegel, int snelheid, string geluiden)
    {
        var map = Kaart(tegel.ToString());
        Rijd(map, 0, 0.1);
        Assert.Equal(snelheid, auto.speed);
        Assert.Equal(geluiden, Gespeeld());
    }

    [Fact]
    public void WaterKostEenLevenEnFinishGeeftHetVolgendeLevel()
    {
        // naar boven gedraaid steekt de auto niet over de tegel rechts van haar midden
        var map = Kaart("3 25 19");
        auto.CARROTATION = -MathHelper.PiOver2;
        Rijd(map, 0, 0.1);
        Assert.Equal(3, map.LEVENS);
        Rijd(map, 1, 0.1);
        Assert.Equal(2, map.LEVENS);
        Assert.True(map.DOOD);
        Assert.Equal("plons", Gespeeld());
        auto.HEALTH = 40;
        Rijd(map, 2, 0.1);
        Assert.Equal(2, map.LEVEL);
        Assert.True(map.LEVELGEHAALD);
        Assert.Equal(100, auto.HEALTH);
    }

    [Fact]
    public void BoostMaaktTweeSecondenSneller()
    {
        // Tile 3 is 500 and tile 0 is 250 without a boost. The boost frame is followed at 1.0 s by
        // 700 on tile 3 and at 1.5 s by 450 on tile 0, so it adds 200. At 2.1 s tile 3 is back to
        // 500.
        var map = Kaart("18 3 0");
        Rijd(map, 0, 0.1);
        Assert.Equal("bonus", Gespeeld());
        Rijd(map, 1, 1.0);
        Assert.Equal(700, auto.speed);
        Rijd(map, 2, 0.5);
        Assert.Equal(450, auto.speed);
        Rijd(map, 1, 0.6);
        Assert.Equal(500, auto.speed);
    }

    [Fact]
    public void SpijkermatVertraagtTweeSeconden()
    {
        // After the spike strip, tile 3 gives 350 and tile 0 gives 175, 0.7 times their normal
        // speed. At 1.8 s tile 16 gives 250. The frames at 2.2 and 2.3 s find tile 3 at full speed
        // again.
        var map = Kaart("27 3 0 16");
        Rijd(map, 0, 0.1);
        Assert.Equal("spijker", Gespeeld());
        Rijd(map, 1, 1.0);
        Assert.Equal(350, auto.speed);
        Rijd(map, 2, 0.5);
        Assert.Equal(175, auto.speed);
        Rijd(map, 3, 0.2);
        Assert.Equal(250, auto.speed);
        Rijd(map, 1, 0.4);
        Rijd(map, 1, 0.1);
        Assert.Equal(500, auto.speed);
    }

    [Fact]
    public void DeRandVanDeKaartHoudtDeAutoOpDeKaart()
    {
        // Tile (-10, -10) lies above and left of the map and is expected to act like tile 0, at
        // speed 250. Tile (50, 50) lies past the bottom right and costs a life, like the water
        // tile 25.
        var map = Kaart("0 3\n3 25");
        Rijd(map, -10, 0.1, -10);
        Assert.Equal(250, auto.speed);
        Rijd(map, 50, 0.1, 50);
        Assert.Equal(2, map.LEVENS);
    }

    [Fact]
    public void AlsDeTijdOpIsIsHetSpelVerloren()
    {
        var map = Kaart("3");
        // With one second left, 0.6 s leaves time over and a second 0.6 s frame runs it out.
        map.TIJDOVER = 1;
        Rijd(map, 0, 0.6);
        Assert.False(map.SPELVERLOREN);
        Rijd(map, 0, 0.6);
        Assert.True(map.SPELVERLOREN);
    }

    [Fact]
    public void DeToeterKlinktHooguitEensPerSeconde()
    {
        var gespeeld = new List<int>();
        // The callback waits until the game's keyboard state shows space down. It then runs 91
        // frames of 1/60 s, 1.5 seconds in all, with the horn passed in.
        speler.Houd("space", 5000, () =>
        {
            if (!Keyboard.GetState().IsKeyDown(Keys.Space)) return false;
            for (int frame = 0; frame <= 90; frame++)
            {
                auto.Update(new GameTime(TimeSpan.FromSeconds(tijd + frame / 60.0), TimeSpan.FromSeconds(1 / 60.0)), toeter);
                gespeeld.Add((int)start.GetValue(toeter));
            }
            return true;
        });
        // anderhalve seconde ingedrukt: twee keer, niet elk frame
        Assert.Equal(2, gespeeld.Distinct().Count());
    }
}
