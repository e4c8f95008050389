/*
 * Checks that every data table row class reads one tab-separated row of quoted cells from a text
 * segment, and that each of them refuses a stream segment. Parse wraps the cells into a small
 * source text and hands only the row's span to ParseDataRow. Check builds on Parse and compares
 * the Id and two fields picked by lambdas. In every row the first cell is empty, the second is the
 * Id, and the field cells follow. The stream test reads the Logs list inherited from SceneTest and
 * expects exactly one warning per row class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GameFramework;
using StarFishing;
using UnityEngine;
using UnityGameFramework.Runtime;
using Xunit;

namespace UnityGameMain.Tests
{
    public class DataTableTests : SceneTest
    {
        /// <summary>
        /// Quotes each cell and joins them with tabs, as an exported table does, embeds the row
        /// between two other lines of a source text and parses it from there.
        /// </summary>
        static T Parse<T>(params string[] cells) where T : DataRowBase, new()
        {
            // Sets the current thread's culture to invariant, so culture-dependent parsing takes
            // '.' as the decimal point in cells such as 25.5. The setting stays for the rest of
            // the thread.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // For the cells empty and 7, the row reads two quotes, a tab, then 7 in quotes: six
            // characters in all.
            string row = "\"" + string.Join("\"\t\"", cells) + "\"";
            string head = "#\t\"Id\"\t\"Name\"\r\n";
            // The row sits between the header line and a further row with Id 999. It is neither
            // the start nor the end of the source, and only the segment's offset and length mark
            // it out.
            string source = head + row + "\r\n\"\"\t\"999\"\t\"next\"\r\n";
            T dataRow = new T();
            // The segment starts at head.Length, just after the header's CRLF, and spans
            // row.Length characters, so the CRLF after the row lies outside it.
            Assert.True(dataRow.ParseDataRow(new GameFrameworkSegment<string>(source, head.Length, row.Length)));
            return dataRow;
        }

        static void Check<T>(int id, Func<T, object> first, object firstValue, Func<T, object> last, object lastValue,
            params string[] cells) where T : DataRowBase, new()
        {
            // Expected values are passed as object, so each literal is written with the field's
            // own type, such as 5000000000L, 11.5f or a List<float>.
            T row = Parse<T>(cells);
            Assert.Equal(id, row.Id);
            Assert.Equal(firstValue, first(row));
            Assert.Equal(lastValue, last(row));
        }

        [Fact]
        public void EveryTableParsesItsRow()
        {
            // Each call lists every cell of one table's row. For DRBaseInfo, the cells after the
            // empty one and 101 run from 11 to 32. AccountMaxLength must read 11 and BlackHoleEnd
            // the last cell, 32, so a skipped or extra column would shift these values.
            Check<DRBaseInfo>(101, r => r.AccountMaxLength, 11, r => r.BlackHoleEnd, 32,
                "", "101", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24",
                "25.5", "26", "27", "28.5", "29.5", "30", "31", "32");
            Check<DRBingo>(102, r => r.FishType, 3, r => r.BossSpineName, "boss",
                "", "102", "note", "3", "4", "True", "1.5", "False", "icon", "1,2,3", "5,6", "bingo", "boss");
            // Tables with a single field after the Id check that field twice.
            Check<DRBingoWord>(103, r => r.WordIcon, "word", r => r.WordIcon, "word",
                "", "103", "note", "word");
            Check<DREntity>(104, r => r.EntityAlias, "alias", r => r.EntityScale, new Vector3(1, 2, 3),
                "", "104", "note", "alias", "asset", "1,2,3");
            Check<DRExchange>(105, r => r.ExchangeItemName, "prize", r => r.EntityColor, new List<float> { 0.5f, 1f },
                "", "105", "note", "prize", "icon", "True", "300", "des", "400", "0.5,1");
            Check<DRFirstFlush>(106, r => r.Name, "first", r => r.showprice, 16,
                "", "106", "first", "7", "8", "9", "10", "11", "12", "13", "14,15", "16");
            Check<DRFishTide>(107, r => r.TideId, 2, r => r.Offset, 11.5f,
                "", "107", "note", "2", "3", "4.5", "5,6", "0.5,1.5", "7", "8.5", "9", "10", "True", "11.5");
            Check<DRFishinfo>(108, r => r.fishtype, 2, r => r.Order, 26,
                "", "108", "2", "note", "sprite", "fish", "x10", "desc", "1,1,1", "0.5", "1", "2.5", "0,1,2",
                "3,4,5", "6,7,8", "1.25", "True", "20", "False", "21", "True", "22", "23", "24", "3.5", "4.5",
                "25", "5.5", "False", "True", "6.5", "False", "7.5", "True", "26");
            Check<DRFunctionOpen>(109, r => r.IsEnable, new List<string> { "a", "b" }, r => r.ChildID, 6,
                "", "109", "note", "a,b", "1,2,3", "obj", "5", "6");
            Check<DRGameProps>(110, r => r.EntityId, 7, r => r.EntityId, 7,
                "", "110", "note", "7");
            // 5000000000 lies above int.MaxValue, so this row checks that needcoin keeps a 64-bit
            // value.
            Check<DRGoldBowl>(111, r => r.needcoin, 5000000000L, r => r.boxicon, "box",
                "", "111", "5000000000", "box");
            Check<DRGoldBowlCard>(112, r => r.type, 2, r => r.cardicon, "card",
                "", "112", "2", "300", "card");
            Check<DRHeadIcon>(113, r => r.HeadIcon, "head", r => r.HeadIcon, "head",
                "", "113", "note", "head");
            Check<DRItem>(114, r => r.ItemName, "item", r => r.ItemType, 4,
                "", "114", "note", "item", "desc", "icon", "3", "4");
            Check<DRItemShop>(115, r => r.IconName, "shop", r => r.IconName, "shop",
                "", "115", "note", "shop");
            Check<DRItemsIcon>(116, r => r.ItemName, "name", r => r.FishBombScale, new Vector3(4, 5, 6),
                "", "116", "note", "name", "get", "mail", "bag", "sign", "gift", "bowl", "arena", "take",
                "1,2,3", "bomb", "4,5,6");
            Check<DRLottery>(117, r => r.LotteryItemId, 2, r => r.LotteryItemIcon, "lotIcon",
                "", "117", "note", "2", "3", "lot", "lotIcon");
            Check<DRMatch>(118, r => r.matchType, 1, r => r.scene, 14,
                "", "118", "note", "1", "match", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12,13", "14");
            Check<DRMusic>(119, r => r.AssetName, "bgm", r => r.Loop, true,
                "", "119", "note", "bgm", "0.5", "True");
            Check<DRPayType>(120, r => r.ServerPayType, "alipay", r => r.PayDes, "des",
                "", "120", "alipay", "icon", "name", "des");
            Check<DRPropItem>(121, r => r.ItemIcon, "icon", r => r.ShowScene, new List<int> { 8, 9 },
                "", "121", "note", "icon", "name", "2", "3", "4", "5", "6", "7.5", "8,9");
            Check<DRSceneryInfo>(122, r => r.SceneryId, 2, r => r.IsNewHandScene, false,
                "", "122", "2", "note", "prefab", "bg1,bg2", "3", "4", "scene", "5", "6", "False");
        }

        [Fact]
        public void VectorAndListCellsFollowTheTableRules()
        {
            // The list cell 10,-20,30 includes a negative number. The two empty cells must give
            // empty lists rather than one default element, and the single value 1 gives a one-item
            // list.
            DRFishTide tide = Parse<DRFishTide>(
                "", "7", "note", "2", "3", "4.5", "10,-20,30", "0.25,1.5", "", "8.5", "", "1", "False", "0");
            Assert.Equal(new List<int> { 10, -20, 30 }, tide.FishIdList);
            Assert.Equal(new List<float> { 0.25f, 1.5f }, tide.WaiteTimeList);
            Assert.Empty(tide.FishTakeItemIdList);
            Assert.Empty(tide.ShowFishTypes);
            Assert.Equal(new List<int> { 1 }, tide.ShowFishCount);

            // The three comma-separated numbers fill x, y and z in order, negatives and fractions
            // included.
            DRFunctionOpen open = Parse<DRFunctionOpen>("", "9", "note", "Hall,Bank,Shop", "-1.5,2,0.25", "obj", "5", "6");
            Assert.Equal(new List<string> { "Hall", "Bank", "Shop" }, open.IsEnable);
            Assert.Equal(new Vector3(-1.5f, 2f, 0.25f), open.LocalPosition);

            // An empty list cell again gives an empty list, and True here pairs with the False
            // read in the first test.
            DRSceneryInfo scenery = Parse<DRSceneryInfo>("", "3", "2", "note", "prefab", "", "3", "4", "scene", "5", "6", "True");
            Assert.Empty(scenery.SceneImgList);
            Assert.True(scenery.IsNewHandScene);
        }

        [Fact]
        public void StreamRowsAreRefusedWithAWarning()
        {
            DataRowBase[] rows =
            {
                new DRBaseInfo(), new DRBingo(), new DRBingoWord(), new DREntity(), new DRExchange(),
                new DRFirstFlush(), new DRFishTide(), new DRFishinfo(), new DRFunctionOpen(), new DRGameProps(),
                new DRGoldBowl(), new DRGoldBowlCard(), new DRHeadIcon(), new DRItem(), new DRItemShop(),
                new DRItemsIcon(), new DRLottery(), new DRMatch(), new DRMusic(), new DRPayType(),
                new DRPropItem(), new DRSceneryInfo(),
            };
            // Sixteen zero bytes, with offset 4 and length 8; each row class is expected to return
            // false for this stream segment whatever its bytes.
            var segment = new GameFrameworkSegment<Stream>(new MemoryStream(new byte[16]), 4, 8);
            foreach (DataRowBase row in rows)
            {
                Assert.False(row.ParseDataRow(segment));
                // A refused parse leaves Id at its default of 0.
                Assert.Equal(0, row.Id);
            }
            // There must be exactly one log line per row class, each with the same warning text,
            // so every refusal logs once and nothing else logs during the loop.
            Assert.Equal(rows.Length, Logs.Count);
            Assert.All(Logs, line => Assert.Equal("Warning: Not implemented ParseDataRow(GameFrameworkSegment<Stream>)", line));
        }
    }
}
