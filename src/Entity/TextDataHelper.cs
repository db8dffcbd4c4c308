/*
 * Joins scattered text fragments into one string in reading order. ConvertToOneString undoes the
 * rotation and drops null texts and near-duplicates. LineTexts groups the rest into lines by top
 * edge, then concatenates lines top to bottom and each line by ascending X.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DormeLix.Presenter.Geometry;

namespace DormeLix.Presenter.Entity
{
    public class TextDataHelper
    {
        public static string ConvertToOneString(IEnumerable<TextData> texts,Rotation rotation)
        {
            var tempTexts = RotateBack(texts,rotation);

            var distinctTexts = new List<TextData>();
            foreach (var text in tempTexts)
            {
                //是否和已经加入的重复
                if(text.Text==null)
                {
                    continue;
                }

                // A duplicate needs equal text and X, Y, Width and Height each within 1 unit. A
                // fragment missing Width or Height never matches, so it is always kept.
                var existIndex=distinctTexts.FindIndex(p => 
                       p.Text == text.Text 
                       && Math.Abs(p.Position.X - text.Position.X) < 1 
                       && Math.Abs(p.Position.Y - text.Position.Y) < 1
                       && p.Width.HasValue
                       && p.Height.HasValue
                       && text.Width.HasValue
                       && text.Height.HasValue
                       && Math.Abs(p.Width.Value - text.Width.Value) < 1
                       && Math.Abs(p.Height.Value - text.Height.Value) < 1);
                if (existIndex >= 0)
                {
                    continue;
                }
                distinctTexts.Add(text);
            }

            return LineTexts(distinctTexts);
        }

        private static string LineTexts(IEnumerable<TextData> texts)
        {
            // With no fragments there is no first element to seed a line, so return empty.
            if(texts.Count()<1)
            {
                return string.Empty;
            }

            // Top edge is Y plus Height, a missing Height counting as 0; highest first.
            var sortTexts = texts.OrderByDescending(t => t.Position.Y + (t.Height.HasValue ? t.Height.Value : 0)).ToArray();

            // Outer key is a line's top edge, inner key is X; each X holds a list so fragments
            // sharing an X keep arrival order.
            var resultTexts = new SortedList<double, SortedList<double, List<TextData>>>();

            // lp is the current line's top edge and lh its height.
            var lh =sortTexts[0].Height.HasValue ? sortTexts[0].Height.Value : 0;
            var lp =sortTexts[0].Position.Y+lh;

            resultTexts.Add(lp, new SortedList<double, List<TextData>>());
            resultTexts[lp].Add(sortTexts[0].Position.X, new List<TextData>(){
                sortTexts[0]
            });

            for (int i = 1; i < sortTexts.Length; i++)
            {
                var np = sortTexts[i].Position.Y + (sortTexts[i].Height.HasValue ? sortTexts[i].Height.Value : 0);
                // A fragment joins when its top is more than 2 units above the line's lower edge
                // lp - lh. With lp = 100 and lh = 10, a top of 95 joins and 92 starts a new line.
                // The np == lp test keeps equal tops together when lh is under 2.
                if (np > lp - lh + 2 || np == lp)//在同一行
                {
                    if (!resultTexts[lp].ContainsKey(sortTexts[i].Position.X))
                    {
                        resultTexts[lp].Add(sortTexts[i].Position.X, new List<TextData>(){
                                sortTexts[i]
                            });
                    }
                    else
                    {
                        resultTexts[lp][sortTexts[i].Position.X].Add(sortTexts[i]);
                    }

                    // lh grows to reach this fragment's Y: lp = 100, lh = 10 and Y = 88 give lh =
                    // 12, dropping the threshold from 92 to 90.
                    var h= lp - sortTexts[i].Position.Y;
                    lh = lh < h ? h : lh;
                }
                else//另起一行
                {
                    lp = np;
                    lh = sortTexts[i].Height.HasValue ? sortTexts[i].Height.Value : 0;

                    // Input is sorted, so np here is below every existing key and Add meets no
                    // duplicate.
                    resultTexts.Add(lp, new SortedList<double, List<TextData>>());
                    resultTexts[lp].Add(sortTexts[i].Position.X, new List<TextData>(){
                            sortTexts[i]
                        });
                }
            }


            var resultString = string.Empty;
            // Reverse puts the largest key, the top line, first; no separator is added anywhere.
            foreach (var line in resultTexts.Reverse())
            {
                foreach (var text in line.Value)
                {
                    foreach (var r in text.Value)
                    {
                        resultString += r.Text;
                    }
                }
            }
            return resultString;
        }

        private static double GetLineTolerance(List<TextData> texts)
        {
            if (texts.Count() == 0)
            {
                return 20;
            }
            var text = texts.FirstOrDefault(t => t.Height.HasValue);
            if (text == default)
            {
                return 20;
            }

            return text.Height.Value / 3;
        }


        /// <summary>
        /// Under Rotation90 the point (3, 5) becomes (5, -3), a clockwise quarter turn. Rotation270
        /// turns the other way, Rotation180 negates X and Y, and Z is kept.
        /// </summary>
        private static IEnumerable<TextData> RotateBack(IEnumerable<TextData> texts, Rotation rotation)
        {
            var newTexts = new List<TextData>();

            foreach (var text in texts)
            {
                Point3D pt=null;
                switch (rotation)
                {
                    case Rotation.Rotation0:
                        pt = text.Position;
                        break;
                    case Rotation.Rotation90:
                        pt = new Point3D(text.Position.Y, -text.Position.X, text.Position.Z);
                        break;
                    case Rotation.Rotation180:
                        pt = new Point3D(-text.Position.X, -text.Position.Y, text.Position.Z);
                        break;
                    case Rotation.Rotation270:
                        pt = new Point3D(-text.Position.Y, text.Position.X, text.Position.Z);
                        break;
                }

                newTexts.Add(new TextData
                {
                    Text = text.Text,
                    Position = pt,
                    Height=text.Height,
                    Width=text.Width,
                });
            }

            return newTexts;
        }
    }
}
