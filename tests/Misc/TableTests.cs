using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class TableTests
    {
        /// <summary>A table of one column holding one record, 1.5.</summary>
        static LabObjectTable OneCellTable()
        {
            return new LabObjectTable
            {
                columns = new List<LabObjectTable.Column>
                {
                    new LabObjectTable.Column { recordDatas = new List<LabObjectTable.Column.RecordData> { new LabObjectTable.Column.RecordData { fData = 1.5f } } }
                }
            };
        }

        [Fact]
        public void ClickingACellOpensAnEditBoxWhoseNumberGoesIntoTheTable()
        {
            Engine.Reset();
            var table = OneCellTable();
            // The table panel (its own start-up needs the whole canvas, so it stays unstarted).
            var panel = new GameObject("PanelTable");
            panel.SetActive(false);
            var rows = new GameObject("Content", typeof(RectTransform));
            panel.AddComponent<_PanelTableObject_S>().gmeTableContent = rows;

            var row = new GameObject("Line0", typeof(RectTransform));
            row.transform.SetParent(rows.transform, false);
            row.AddComponent<Image>();
            var line = row.AddComponent<PanelTableObjectLine_S>();
            line.gmeContent = panel;
            line.labObjTable = table;
            var cellGo = new GameObject("Data0", typeof(RectTransform));
            cellGo.transform.SetParent(row.transform, false);
            cellGo.AddComponent<Text>().text = "1.5";
            var cell = cellGo.AddComponent<PanelTableLine_TextData_S>();
            cell.gmeTableLine = row;
            cell.labObjTable = table;

            var prefab = new GameObject("PanelTableCellData_InputField", typeof(RectTransform));
            prefab.AddComponent<InputField>();
            prefab.AddComponent<PanelTableLine_InputField_S>();
            UnityEngine.StandIn.Assets.Add("PanelTableCellData_InputField", prefab);
            try
            {
                cell.OnPointDown();

                Assert.True(line.isSelected);
                var box = row.transform.Find("InputField").GetComponent<InputField>();
                Assert.Equal("1.5", box.text);

                box.text = "2.25";
                box.GetComponent<PanelTableLine_InputField_S>().OnEndEdit();
                Engine.Run(1);

                Assert.Equal(2.25f, table.columns[0].recordDatas[0].fData);
                Assert.Equal("2.25", cellGo.GetComponent<Text>().text);
                Assert.True(table.isChanged);
                Assert.Null(row.transform.Find("InputField"));
            }
            finally
            {
                UnityEngine.StandIn.Assets.Clear();
            }
        }

        [Fact]
        public void AnEditBoxClosedUnchangedLeavesTheTableAsItWas()
        {
            Engine.Reset();
            var table = OneCellTable();
            var box = new GameObject("InputField", typeof(RectTransform));
            box.AddComponent<InputField>().text = "1.5";
            var edit = box.AddComponent<PanelTableLine_InputField_S>();
            edit.labObjTable = table;
            edit.strOld = "1.5";

            edit.OnEndEdit();
            Engine.Run(1);

            Assert.False(table.isChanged);
            Assert.Equal(1.5f, table.columns[0].recordDatas[0].fData);
            Assert.True(box == null);
        }

        [Fact]
        public void ACopiedTableTakesTheSourcesValueLists()
        {
            var table = OneCellTable();
            table.floatDates.Add(2.5f);
            table.strDates.Add("v");
            table.colorDates.Add(Color.red);

            var copy = new LabObjectTable();
            copy.SubCopy(table);
            Assert.Equal(new[] { 2.5f }, copy.floatDates.ToArray());
            Assert.Equal(new[] { "v" }, copy.strDates.ToArray());
            Assert.Equal(new[] { Color.red }, copy.colorDates.ToArray());
            Assert.Equal(1.5f, copy.columns[0].recordDatas[0].fData);
        }

        [Fact]
        public void ASavedTableLoadsBackWithItsColumnsAndRecords()
        {
            var table = new LabObjectTable { strType = "g", anchoredPosition = new Vector2(-98f, 133f) };
            foreach (string name in new[] { "t", "v" })
            {
                var column = new LabObjectTable.Column { strShowName = name, strShowDW = "s", strBLName = name, ColFont = Color.red };
                for (int row = 0; row < 3; row++)
                    column.recordDatas.Add(new LabObjectTable.Column.RecordData { fData = row * (name == "t" ? 0.5f : 2f), strFormat = "F2", isOn = row != 1 });
                table.columns.Add(column);
            }
            var stream = new MemoryStream();
            table.SubSave(new BinaryWriter(stream));
            stream.Position = 0;

            var loaded = new LabObjectTable();
            loaded.SubLoad(new BinaryReader(stream));
            Assert.Equal(stream.Length, stream.Position);
            Assert.Equal(new Vector2(-98f, 133f), loaded.anchoredPosition);
            Assert.Equal(new[] { "t", "v" }, loaded.columns.ConvertAll(c => c.strShowName).ToArray());
            Assert.Equal(Color.red, loaded.columns[1].ColFont);
            Assert.Equal(4f, loaded.columns[1].recordDatas[2].fData);
            Assert.False(loaded.columns[1].recordDatas[1].isOn);
        }
    }
}
