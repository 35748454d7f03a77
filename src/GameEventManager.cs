  /*
   * Static broadcast hub: TriggerGameOver invokes every GameOver subscriber, and does nothing when
   * there are none.
   */
  using UnityEngine;

  public static class GameEventManager {
    public delegate void GameEvent ();
    public static event GameEvent GameOver;

    public static void TriggerGameOver () {
      if (GameOver != null)
      {
        GameOver ();
      }
    }
  }
