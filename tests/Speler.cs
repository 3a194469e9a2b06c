using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using torvovo;

// Speelt het spel zoals een speler: muis en toetsen via de X-server (xdotool),
// en leest af wat het venster toont (ImageMagick voor pixels, tesseract voor tekst).
sealed class Speler : IDisposable
{
    /// <summary>
    /// Colours are 0xRRGGBB, as Rij packs them.
    /// </summary>
    public const int Menu = 0x283C78, Opties = 0x3C783C, Highscore = 0x783C78, Howto = 0x787828,
        LevelGehaald = 0x288C8C, GameOver = 0x8C1E1E, Gras = 0x228B22, Water = 0x1E90FF, Leven = 0xFF69B4, Auto = 0xFAE600;

    readonly Process proces;
    Thread spelDraad;
    public Game1 Spel;
    string venster;
    int vensterX, vensterY;

    // Start het spel als eigen programma, zoals de startopdracht uit de README
    public static Speler Start()
    {
        // The test output folder holds torvovo.dll, so dotnet starts the game from there.
        var info = new ProcessStartInfo("dotnet", "torvovo.dll") { WorkingDirectory = AppContext.BaseDirectory };
        var speler = new Speler(Process.Start(info));
        try
        {
            speler.WachtOpMenu();
        }
        catch
        {
            // A game that never shows the menu is killed before the error is passed on.
            speler.Dispose();
            throw;
        }
        return speler;
    }

    // Draait Game1 in dit proces, voor wat alleen hier te lezen is (volumes, Map, Car, Geluid)
    public static Speler InProces()
    {
        // The current process id lets xdotool find the window this process opens.
        var speler = new Speler(Process.GetCurrentProcess());
        // Run blocks, so the game gets its own thread. Spel is set before Run, so it is assigned
        // by the time the menu is seen.
        speler.spelDraad = new Thread(() => { using (Game1 spel = new Game1()) { speler.Spel = spel; spel.Run(); } });
        speler.spelDraad.Start();
        speler.WachtOpMenu();
        return speler;
    }

    Speler(Process proces)
    {
        this.proces = proces;
    }

    void WachtOpMenu()
    {
        bool menu = Wacht(() =>
        {
            // Take the first visible window of the process; the result is empty until the window
            // is mapped.
            venster = Voer("xdotool", "search --onlyvisible --pid " + proces.Id).Split('\n')[0].Trim();
            if (venster == "") return false;
            var maat = Voer("xdotool", "getwindowgeometry --shell " + venster).Split('\n').Where(r => r.Contains('=')).ToDictionary(r => r.Split('=')[0], r => int.Parse(r.Split('=')[1]));
            vensterX = maat["X"];
            vensterY = maat["Y"];
            // All test coordinates assume an 800x600 window showing the menu colour at (10, 10).
            return maat["WIDTH"] == 800 && maat["HEIGHT"] == 600 && Kleur(10, 10) == Menu;
        }, 30000);
        if (!menu) throw new TimeoutException("Het spel toont geen menu");
    }

    public bool Gestopt => proces.HasExited;

    /// <summary>
    /// Polls every 100 ms and returns false on timeout. The condition is never checked when ms is
    /// zero or less.
    /// </summary>
    public static bool Wacht(Func<bool> voorwaarde, int ms)
    {
        var klok = Stopwatch.StartNew();
        while (klok.ElapsedMilliseconds < ms)
        {
            if (voorwaarde()) return true;
            Thread.Sleep(100);
        }
        return false;
    }

    // Een muisbeweging via xdotool maakt onder Xvfb geen XInput2-gebeurtenis, waardoor SDL de oude
    // muispositie blijft geven; een klik met de middelste knop (die het spel negeert) ververst die.
    public void Beweeg(int x, int y)
    {
        Voer("xdotool", $"mousemove --window {venster} {x} {y} click 2");
        Thread.Sleep(300);
    }

    public void Klik(int x, int y)
    {
        Beweeg(x, y);
        Voer("xdotool", "mousedown 1");
        Thread.Sleep(200);
        Voer("xdotool", "mouseup 1");
        Thread.Sleep(500);
    }

    // Houdt toetsen ingedrukt tot de voorwaarde geldt of de tijd om is
    public bool Houd(string toetsen, int ms, Func<bool> tot = null)
    {
        // Focus the window so the key events reach the game.
        Voer("xdotool", "windowfocus " + venster);
        Voer("xdotool", "keydown " + toetsen);
        // Without a condition, the keys stay down for the full time and the result is false.
        bool gelukt = Wacht(tot ?? (() => false), ms);
        Voer("xdotool", "keyup " + toetsen);
        Thread.Sleep(200);
        return gelukt;
    }

    public int Kleur(int x, int y) => Rij(y)[x];

    // Eerste x in een rij (van links naar rechts, of van rechts naar links) met deze kleur, -1 als die er niet is
    public int Zoek(int kleur, int y, bool vanRechts = false)
    {
        int[] rij = Rij(y);
        var xs = Enumerable.Range(0, rij.Length).Where(x => rij[x] == kleur);
        return vanRechts ? xs.DefaultIfEmpty(-1).Last() : xs.DefaultIfEmpty(-1).First();
    }

    int[] Rij(int y)
    {
        byte[] rgb = Bytes("import", $"-window root -crop 800x1+{vensterX}+{vensterY + y} -depth 8 rgb:-");
        // Three bytes per pixel: for example 0x1E, 0x90, 0xFF become 0x1E90FF, the water colour.
        return Enumerable.Range(0, rgb.Length / 3).Select(x => rgb[x * 3] << 16 | rgb[x * 3 + 1] << 8 | rgb[x * 3 + 2]).ToArray();
    }

    // De levens staan linksboven
    public int Levens
    {
        get
        {
            int[] rij = Rij(30);
            // There is one pink pixel per life icon on row 30, at x 55, 115 and 175.
            return new[] { 55, 115, 175 }.Count(x => rij[x] == Leven);
        }
    }

    // Tekst in een stuk van het venster, zonder spaties
    public string Lees(int x, int y, int breedte, int hoogte)
    {
        string plaatje = Path.Combine(Path.GetTempPath(), "torvovo-ocr.png");
        // Doubling the crop helps tesseract. +repage drops the crop offset, and --psm 6 reads the
        // image as one block.
        Voer("import", $"-window root -crop {breedte}x{hoogte}+{vensterX + x}+{vensterY + y} +repage -resize 200% {plaatje}");
        return new string(Voer("tesseract", plaatje + " - --psm 6").Where(c => !char.IsWhiteSpace(c)).ToArray());
    }

    static string Voer(string programma, string argumenten) => System.Text.Encoding.UTF8.GetString(Bytes(programma, argumenten));

    static byte[] Bytes(string programma, string argumenten)
    {
        var info = new ProcessStartInfo(programma, argumenten) { RedirectStandardOutput = true, RedirectStandardError = true };
        using (var p = Process.Start(info))
        {
            var uit = new MemoryStream();
            var lezen = p.StandardOutput.BaseStream.CopyToAsync(uit);
            // Both pipes are drained so a full buffer can't stall the tool. After 15 s the tool is
            // killed, and leftover output gets 5 s.
            p.StandardError.ReadToEndAsync();
            if (!p.WaitForExit(15000)) p.Kill();
            lezen.Wait(5000);
            return uit.ToArray();
        }
    }

    public void Dispose()
    {
        if (spelDraad != null)
        {
            // In-process, Exit ends the game loop and its thread is given 10 s; only a separate
            // game process is killed.
            Spel.Exit();
            spelDraad.Join(10000);
        }
        else if (!proces.HasExited)
        {
            proces.Kill();
            proces.WaitForExit();
        }
    }
}
