// Stand-in for Firebase's editor settings (Firebase.Unity.Editor): the calls stay; nothing is ever sent to the URL or account they name.
namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
        {
        }

        public static void SetEditorP12FileName(this FirebaseApp app, string fileName)
        {
        }

        public static void SetEditorServiceAccountEmail(this FirebaseApp app, string email)
        {
        }

        public static void SetEditorP12Password(this FirebaseApp app, string password)
        {
        }
    }
}
