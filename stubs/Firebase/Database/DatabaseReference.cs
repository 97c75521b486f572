// Stand-in for the Firebase Realtime Database (Firebase.Database): a path read from the JSON file named by FIREBASE_DATABASE_FILE (none when unset or missing).
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class DatabaseReference
    {
        private readonly string m_path;

        internal DatabaseReference(string path)
        {
            m_path = path;
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            string file = Environment.GetEnvironmentVariable("FIREBASE_DATABASE_FILE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return Task.FromResult(new DataSnapshot(null));
            }
            try
            {
                DataSnapshot snapshot;
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    snapshot = new DataSnapshot(doc.RootElement.Clone());
                }
                foreach (string key in m_path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                {
                    snapshot = snapshot.Child(key);
                }
                return Task.FromResult(snapshot);
            }
            catch (Exception e)
            {
                return Task.FromException<DataSnapshot>(e);
            }
        }
    }
}
