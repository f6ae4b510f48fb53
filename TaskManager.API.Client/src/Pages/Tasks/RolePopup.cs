/*
 * Stores a project id and user id, raising PropertyChanged with the property's name whenever
 * either is set.
 */
using System.ComponentModel;

namespace TaskManager.API.Client.Pages.Tasks
{
    public class RolePopup : INotifyPropertyChanged
    {
        private int projectId;
        private int userId;

        public int ProjectId
        {
            get { return projectId; }
            set
            {
                projectId = value;
                // Fires on every assignment, even when the new value equals the old one.
                ChangeProperty("ProjectId");
            }
        }

        public int UserId
        {
            get { return userId; }
            set
            {
                userId = value;
                ChangeProperty("UserId");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangeProperty(string name)
        {
            // Does nothing when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
