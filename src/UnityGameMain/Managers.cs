using System.Collections.Generic;
using UnityEngine;

namespace UnityGameMain
{
    public class NETManger
    {
        public static NETManger Instance { get; } = new NETManger();

        /// <summary>
        /// Which game list the next package list fills: 1 the open games, 2 the waiting games.
        /// </summary>
        public int mGameInfoPos;
    }

    public class GameInfoManger
    {
        public static GameInfoManger Instance { get; } = new GameInfoManger();

        public PlayerInfo Player { get; } = new PlayerInfo();
    }

    public class PlayerInfo
    {
        public List<string> opengamePackages;
        public List<string> waitPackages;
    }

    public class BankerManger
    {
        public static BankerManger Instance { get; } = new BankerManger();

        public double BankerPoolAmount;
    }

    /// <summary>
    /// Texts by id, read from the language table Resources/Language.txt (one "id TAB text" row each).
    /// </summary>
    public class LanguageManger
    {
        public static LanguageManger Instance { get; } = new LanguageManger();

        private readonly Dictionary<int, string> m_Texts = new Dictionary<int, string>();

        private LanguageManger()
        {
            foreach (string row in Resources.Load<TextAsset>("Language").text.Split('\n'))
            {
                string[] cells = row.TrimEnd('\r').Split('\t');
                if (cells.Length == 2)
                {
                    m_Texts[int.Parse(cells[0])] = cells[1];
                }
            }
        }

        /// <summary>
        /// The text of that id with {0}, {1}... filled from values.
        /// </summary>
        public string GetLangText(int id, params object[] values)
        {
            return string.Format(m_Texts[id], values);
        }
    }
}
