// Stand-in for the visual scripting asset (not the asset): two objective scripts import its
// namespace and use nothing from it.
namespace HutongGames.PlayMaker {
}
