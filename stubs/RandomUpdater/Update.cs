// Stand-in for the maker's update service (PrileLix.RandomUpdater), which can't be reached here:
// every check answers at once that no newer version exists.
namespace PrileLix.RandomUpdater
{
    public class Update
    {
        public class UpdateResult
        {
            public bool RestartApplication { get; set; }
            public bool HasError { get; set; }
            public string ErrorMessage { get; set; }
            public bool CanRun { get; set; }
        }

        public delegate void ResultHandler(UpdateResult result);

        public event ResultHandler OnResult;

        public Update(string clientId, string tempDirectory, string autoUpdateDirectory)
        {
        }

        public void CheckVersion()
        {
            OnResult?.Invoke(new UpdateResult { CanRun = true });
        }
    }
}
