using System;

namespace MidaVo.Core.Core.Model
{
    /// <summary>
    /// UI theme settings, saved to and loaded from XML by SkinManager. Colours are "R;G;B" text.
    /// </summary>
    [Serializable]
    public class Skin
    {
        public string BackColor { get; set; } = "255;255;255";
        public string ForeColor { get; set; } = "0;0;0";
        public string FocusTextBoxBackColor { get; set; } = "255;255;204";
        public string FocusTextBoxForeColor { get; set; } = "0;0;0";
        public string NavLblForeColor { get; set; } = "255;255;255";
        public int ResolutionWidth { get; set; } = 720;
        public int ResolutionHeight { get; set; } = 1280;
        public int SecoundListWidth { get; set; } = 200;
    }
}
