namespace CoreEntry
{
    /// <summary>
    /// Forms that UIManger opens and closes.
    /// </summary>
    public enum UIFormId
    {
        Hall_EntryUIForm = 1,
        LoadingUIForm = 2,
    }

    /// <summary>
    /// Names of the form logics; each is the logic class's name.
    /// </summary>
    public static class UIFormLogic
    {
        public const string Hall_EntryFormLogic = "Hall_EntryFormLogic";
    }
}
