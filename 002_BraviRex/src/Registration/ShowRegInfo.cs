namespace BraviRex.Registration
{
    /// <summary>
    /// Shows the registration reminder where a trial limit is reached.
    /// </summary>
    public static class ShowRegInfo
    {
        /// <summary>
        /// Shows the trial window modally; registering there sets Settings.DemoN to 0.
        /// </summary>
        public static void CreateTrialForm()
        {
            new Trial().ShowDialog();
        }
    }
}
