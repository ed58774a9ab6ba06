namespace TimeManagerEngine
{
    public enum SceneChange
    {
        /// <summary>
        /// None is zero, so an unset SceneChange chooses no map.
        /// </summary>
        None,       // Do not choose map
        SecondaryMap      // Choose secondary map
    }
}
