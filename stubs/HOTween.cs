// Stand-in for the HOTween tween library (served by no registry): player.cs only names the namespace.
namespace Holoville.HOTween { }
