// Stand-in for the Prime31 social plug-ins (Twitter and Facebook posting): records what is posted.
using System.Collections.Generic;

namespace Prime31 {
  public static class Twitter {
    public static List<string> posts = new List<string>();
    public static void PostUpdate(string status) { posts.Add(status); }
  }

  public static class Facebook {
    public static List<string> posts = new List<string>();
    public static void PostMessage(string message) { posts.Add(message); }
  }
}
