/*
 * Scripts implement this to be handed the data passed along with a scene load.
 */
namespace BeastBreaker
{
    public interface ISceneDataReceiver
    {
        void OnReceivedData(SceneData data);
    }
}
