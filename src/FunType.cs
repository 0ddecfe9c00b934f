namespace Quickey
{
    /// <summary>
    /// What ShortcutKeyChoiceFrm shows.
    /// </summary>
    public enum FunType
    {
        /// <summary>The rows of one hotkey, to choose one (the default).</summary>
        FUN_FOR_SHORTCUTKEY,
        /// <summary>The quotes of the user's stocks.</summary>
        FUN_FOR_STOCK,
        /// <summary>The stock alerts of the quote poll.</summary>
        FUN_FOR_SERVICE,
        /// <summary>Today's weather of a city.</summary>
        FUN_FOR_WEATHER
    }
}
