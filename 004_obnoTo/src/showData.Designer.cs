namespace obnoTo
{
    partial class showData
    {
        /// <summary>
        /// Creates, places and wires the controls of the main window (the start issue writes it).
        /// </summary>
        private void InitializeComponent()
        {
            throw new System.NotImplementedException("showData.InitializeComponent");
        }
    }
}
