using System;
using System.Collections.Generic;
using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Controls
{
    /// <summary>A multiple option question with many options: the switches scroll within the cell.</summary>
    public class MultiOptionCellLongList : MultiOptionCell
    {
        public MultiOptionCellLongList(List<ScreenQuestionOption> options, Guid[] saved) : base(options, saved)
        {
        }

        protected override View OptionsView(StackLayout rows) => new ScrollView { Content = rows };
    }
}
