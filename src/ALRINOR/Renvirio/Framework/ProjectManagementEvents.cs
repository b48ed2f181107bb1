namespace ALRINOR.Renvirio.Framework
{
    /// <summary>Defines all events of IProjectManagement</summary>
    public abstract class ProjectManagementEvents
    {
        /// <summary>Occurs after project created</summary>        
        /// <param name="project">The project that was created.</param>
        public delegate void OnProjectCreatedEventHandler(IProject project);

        /// <summary>Occurs after project deleted</summary>        
        /// <param name="project">The project that was deleted.</param>
        public delegate void OnProjectDeletedEventHandler(IProject project);

        /// <summary>Occurs after a project was moved to a new sharing status.</summary>        
        /// <param name="project">The project that was moved.</param>
        public delegate void OnProjectMovedEventHandler(IProject project);
    }
}
