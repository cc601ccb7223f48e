/// <summary>
/// MissionEntity only holds one; no member is named anywhere yet.
/// </summary>
public enum MissionTypes {
}
