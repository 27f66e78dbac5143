// Stand-in for the Master Audio plug-in (DarkTonic.MasterAudio): src/TutorialManager.cs imports the
// namespace and calls none of its members.
namespace DarkTonic.MasterAudio { }
