namespace Android
{
    /// <summary>Android's own resource ids (android.R), those the app and the stand-in name.</summary>
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int Enabled = 0x0101000e;
            public const int TextAppearance = 0x01010034;
            public const int TextColorPrimary = 0x01010036;
            public const int WindowBackground = 0x01010054;
            public const int TextSize = 0x01010095;
            public const int Typeface = 0x01010096;
            public const int TextStyle = 0x01010097;
            public const int TextColor = 0x01010098;
            public const int TextColorHint = 0x0101009a;
            public const int StateFocused = 0x0101009c;
            public const int StateWindowFocused = 0x0101009d;
            public const int StateEnabled = 0x0101009e;
            public const int StateCheckable = 0x0101009f;
            public const int StateChecked = 0x010100a0;
            public const int StateSelected = 0x010100a1;
            public const int StatePressed = 0x010100a7;
            public const int Ellipsize = 0x010100ab;
            public const int Gravity = 0x010100af;
            public const int Entries = 0x010100b2;
            public const int LayoutGravity = 0x010100b3;
            public const int Orientation = 0x010100c4;
            public const int Id = 0x010100d0;
            public const int Tag = 0x010100d1;
            public const int Background = 0x010100d4;
            public const int Padding = 0x010100d5;
            public const int PaddingLeft = 0x010100d6;
            public const int PaddingTop = 0x010100d7;
            public const int PaddingRight = 0x010100d8;
            public const int PaddingBottom = 0x010100d9;
            public const int Visibility = 0x010100dc;
            public const int Clickable = 0x010100e5;
            public const int LayoutWidth = 0x010100f4;
            public const int LayoutHeight = 0x010100f5;
            public const int LayoutMargin = 0x010100f6;
            public const int Checked = 0x01010106;
            public const int Src = 0x01010119;
            public const int ScaleType = 0x0101011d;
            public const int Tint = 0x01010121;
            public const int MinWidth = 0x0101013f;
            public const int MinHeight = 0x01010140;
            public const int Text = 0x0101014f;
            public const int Hint = 0x01010150;
            public const int MaxLines = 0x01010153;
            public const int Lines = 0x01010154;
            public const int SingleLine = 0x0101015d;
            public const int MaxLength = 0x01010160;
            public const int LayoutWeight = 0x01010181;
            public const int Title = 0x010101e1;
            public const int InputType = 0x01010220;
            public const int ImeOptions = 0x01010264;
            public const int ContentDescription = 0x01010273;
            public const int StateActivated = 0x010102fe;
            public const int SelectableItemBackground = 0x0101030e;
            public const int Alpha = 0x0101031f;
            public const int DividerPadding = 0x0101032e;
            public const int TextAllCaps = 0x0101038c;
            public const int DrawableStart = 0x01010393;
            public const int FontFamily = 0x010103ac;
            public const int PaddingStart = 0x010103b3;
            public const int PaddingEnd = 0x010103b4;
            public const int ColorPrimary = 0x01010433;
            public const int ColorAccent = 0x01010435;
        }

        public sealed class Color
        {
            public const int Transparent = 0x01060000;
            public const int White = 0x0106000b;
            public const int Black = 0x0106000c;
        }

        public sealed class Id
        {
            public const int Checkbox = 0x01020001;
            public const int Content = 0x01020002;
            public const int Edit = 0x01020003;
            public const int Empty = 0x01020004;
            public const int Icon = 0x01020006;
            public const int List = 0x0102000a;
            public const int Message = 0x0102000b;
            public const int Progress = 0x0102000d;
            public const int Summary = 0x01020010;
            public const int Text1 = 0x01020014;
            public const int Text2 = 0x01020015;
            public const int Title = 0x01020016;
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
            public const int Button3 = 0x0102001b;
            public const int Custom = 0x0102002b;
            public const int Home = 0x0102002c;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
            public const int SimpleSpinnerItem = 0x01090008;
            public const int SimpleSpinnerDropDownItem = 0x01090009;
            public const int SimpleListItemSingleChoice = 0x0109000f;
            public const int SelectDialogItem = 0x01090011;
            public const int SelectDialogSingleChoice = 0x01090012;
        }

        public sealed class String
        {
            public const int Cancel = 0x01040000;
            public const int Copy = 0x01040001;
            public const int No = 0x01040009;
            public const int Ok = 0x0104000a;
            public const int Yes = 0x01040013;
        }

        public sealed class Style
        {
            public const int Theme = 0x01030005;
            public const int ThemeMaterialLight = 0x01030237;
        }
    }
}
