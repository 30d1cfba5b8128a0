namespace ObteVex
{
    /// <summary>
    /// The asset-bundle loader under its other name: every call goes to KSResource.
    /// </summary>
    public class ObdaTra : KSPlugins.KSResource
    {
    }
}
