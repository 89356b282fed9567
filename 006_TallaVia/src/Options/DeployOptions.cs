namespace TallaVia.Options
{
    /// <summary>
    /// Settings of the deploy service (section "Deploy").
    /// </summary>
    public class DeployOptions
    {
        /// <summary>Gets or sets the package folder; a relative path lies beside the program.</summary>
        public string PackageStoragePath { get; set; } = "PackageManager";
    }
}
