/*
 * Pairs a game with one version record and gives it a Key made of the game code, a space and the
 * version key; code ABC with version key 1.2 gives "ABC 1.2".
 */
using zalvador.JsonStructs;

namespace zalvador.Util
{
    public class GameVersion
    {
        public Game Game { get; }
        public JsonStructs.GameVersion Version { get; }
        public string Key { get; }

        public override string ToString() => $"{Key} [{Game.Manifest.Name}, {Version}]"; 

        public GameVersion(Game game, JsonStructs.GameVersion gv)
        {
            Game = game;
            Version = gv;
            Key = CalcKey(Game.Manifest, gv);
        }

        public static string CalcKey(GameManifest gm, JsonStructs.GameVersion gv)
        {
            return CalcKey(gm.Code, gv.VersionKey);
        }

        public static string CalcKey(string code, string versionKey)
        {
            // single line, no space, just a pseudo key to distinctly identify specific licenses/installation types/directories
            return code + " " + versionKey;
        }
    }
}
