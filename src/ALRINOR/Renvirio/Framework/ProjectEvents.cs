using System;
using ALRINOR.Renvirio.SpatialReferences;
namespace ALRINOR.Renvirio.Framework
{
    /// <summary>Defines all events of the IProject</summary>
    public abstract class ProjectEvents
    {
        /// <summary>Occurs after archiving project is canceled</summary>          
        /// <param name="project">Project to archive</param>
        public delegate void OnArchivedCanceledEventHandler(IProject project);

        /// <summary>
        /// 	Occurs when project archive error
        /// </summary>
        /// <param name="project">Project to archive</param>
        /// <param name="ex">Exception</param>
        public delegate void OnArchivedErrorEventHandler(IProject project, Exception ex);

        /// <summary>Occurs after archiving project is finished</summary>        
        /// <param name="project">Project to archive</param>        
        /// <param name="archivePath">Project archive path</param>
        public delegate void OnArchivedEventHandler(IProject project, string archivePath);

        /// <summary>Occurs when the project is closed</summary>        
        public delegate void OnCloseEventHandler();

        /// <summary>Occurs when the project is deleted</summary>        
        public delegate void OnDeleteEventHandler();

        /// <summary>Occurs after a project is opened</summary>        
        public delegate void OnOpenEventHandler();

        /// <summary>Occurs when the project is saved</summary>        
        public delegate void OnSaveEventHandler();

        /// <summary>Occurs when spatial reference has changed within a project</summary>        
        /// <param name="newSpatialRef">The new spatial reference</param>
        /// <param name="newDatumTrf">The new datum transformation</param>
        public delegate void OnSpatialReferenceChangedEventHandler(ISpatialReference newSpatialRef, IDatumTransformation newDatumTrf);
    }
}
