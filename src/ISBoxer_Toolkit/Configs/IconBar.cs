/*
 * Holds an icon bar's settings as plain data: bar-wide sizes, grid shape, colors and alpha, plus
 * nested types for an image with crop and border, and for an icon with name, color, image file,
 * mapped key and text. Every member is an auto-property, so the types carry values and do no work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ISBoxer_Toolkit.Configs
{
      public class IconBar
      {
            public class Image
            {
                  public Image()
                  {
                  }

                  public String Filename { get; set; }
                  /// <summary>
                  /// Crop can be read from outside, but its private setter means only code inside
                  /// Image can change it.
                  /// </summary>
                  public Rectangle Crop { get; private set; }
                  public UInt32 Border { get; set; }
            }

            public class Icon
            {
                  public Icon()
                  {
                  }

                  public String Name { get; set; }
                  public RGBColor BackgroundColor { get; set; }
                  public String ImageFilename { get; private set; }
                  public MappedKeyLooseRef MappedKey { get; private set; }
                  public String Text { get; private set; }
            }

            public IconBar()
            {
            }

            public String Name { get; set; }
            public Single Alpha { get; set; }
            public UInt32 IconSize { get; set; }
            public UInt32 IconBorder { get; set; }
            public UInt32 IconPadding { get; set; }
            public UInt32 RowHeight { get; set; }
            public UInt32 ColumnWidth { get; set; }
            public RGBColor BackgroundColor { get; set; }
            public String ImageFilename { get; private set; }
            public UInt32 Border { get; set; }
            /// <summary>
            /// Rows and Columns are unsigned, so they cannot be negative, though the type still
            /// allows zero.
            /// </summary>
            public UInt32 Rows { get; set; }
            public UInt32 Columns { get; set; }
            /// <summary>
            /// The private setter only stops callers from replacing the list; they can still add or
            /// remove icons through the List it returns.
            /// </summary>
            public List<Icon> Icons { get; private set; }
      }
}
