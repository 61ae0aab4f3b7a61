// Stand-in for Janus GridEX written for this project: the enums the forms name. Numbers follow the
// casts some designer code uses (e.g. (InheritableBoolean)2 == False, (VisualStyle)2 == Office2007).
namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean { Default = 0, True = 1, False = 2 }

    public enum FilterMode { None = 0, Manual = 1, Automatic = 2 }

    public enum FilterRowUpdateMode { WhileTyping = 1, WhenValueChanges = 2 }

    public enum FilterConditionOperator
    {
        Equal = 1, NotEqual = 2, GreaterThan = 3, GreaterThanOrEqualTo = 4, LessThan = 5,
        LessThanOrEqualTo = 6, Contains = 7, BeginsWith = 8, EndsWith = 9, NotContains = 10,
    }

    public enum TextAlignment { Empty = 0, Near = 1, Center = 2, Far = 3 }

    /// <summary>What the row headers show; RowPosition, RowIndex and Position all show the row's 1-based number.</summary>
    public enum RowHeaderContent { Empty = 0, IndicatorAndSelector = 1, SelectMarker = 2, RowPosition = 3, RowIndex = 4, Position = 5 }

    public enum TotalRowPosition { Bottom = 0, BottomFixed = 1 }

    public enum VisualStyle { Standard = 0, VS2005 = 1, Office2007 = 2, Office2003 = 3, Office2010 = 4 }

    public enum RowCheckState { Unchecked = 0, Checked = 1, Indeterminate = 2 }

    public enum RowType { Record = 0 }

    public enum ExportMode { AllRows = 0, SelectedRows = 1 }

    public enum TriState { Empty = 0, True = 1, False = 2 }
}
