/*
 * Toggles global audio between silent and full volume on each click and shows the matching music
 * sprite.
 */
using UnityEngine;

public class MuteButton : CommonButton {

  void Start () {
    setSprite();
  }

  /// <summary>
  /// Overrides the base press, so no click sound, enabled check or clickSignal call happens here.
  /// </summary>
  protected override void OnMouseDown () {
    AudioListener.volume = AudioListener.volume==0?1:0;
    setSprite();
  }

  private void setSprite() {
    exSprite sprite = gameObject.GetComponent<exSprite>();
    int spriteIndex;
    if (AudioListener.volume == 1)
    {
      spriteIndex = sprite.atlas.GetIndexByName("titleScreen_button_music");
    }
    else
    {
      spriteIndex = sprite.atlas.GetIndexByName("titleScreen_button_music_off");
    }
    sprite.SetSprite(sprite.atlas, spriteIndex, false);
  }

}
