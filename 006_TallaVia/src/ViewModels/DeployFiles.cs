namespace RDT.DKIDeployFiles
{
    /// <summary>
    /// What a deploy job does with its package on the target machine.
    /// </summary>
    public enum DeployActions
    {
        Install,
        Uninstall
    }

    /// <summary>
    /// Options of a deploy job, handed to the client agent in the job's configuration file.
    /// </summary>
    public enum DeployOptions
    {
        None
    }
}
