/// <summary>
/// The sound effects that ManagerSound.PlaySoundEffect plays.
/// </summary>
public enum Sounds
{
    Fruit,
    Dinosaurs,
    Atk,
    Hit,
    Jump
}
