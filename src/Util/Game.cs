/*
 * Wraps a loaded GameManifest with its user registry key and the active version key from the
 * settings manifest, a null key becoming empty. It also holds the game's version list and key
 * index, which GameManager.LoadSettings fills after construction in descending SortId order.
 */
using System.Collections.Generic;
using zalvador.JsonStructs;
using static zalvador.Util.m;

namespace zalvador.Util
{
    public class Game
    {
        public GameManager Mgr { get; }
        public GameManifest Manifest { get; }
        public GameRegistry Registry { get; }
        public string ActiveVersionKey { get; }
        public bool HasActiveVersion => !string.IsNullOrWhiteSpace(ActiveVersionKey);
        public string Code => Manifest.Code;

        public List<GameVersion> Versions { get; } = new List<GameVersion>();
        public Dictionary<string, GameVersion> VersionsByKey { get; } = new Dictionary<string, GameVersion>();

        public override string ToString() => Manifest.Code + " [" + Manifest.Name + "]";

        public Game(GameManager mgr, GameManifest manifest, string activeVersionKey)
        {
            Mgr = mgr;
            Manifest = manifest;
            Registry = new GameRegistry(manifest);
            ActiveVersionKey = activeVersionKey ?? "";
        }
    }
}
