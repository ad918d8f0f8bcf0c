using System.Collections;



namespace SyroZa {
  /// <summary>
  /// Command-Objekt, um Operationen in einer Tree-Struktur durchzuführen
  /// Die aktuelle Knotenadresse wird im targets-Behälter abgelegt
  /// </summary>
  public class Command {
    /// <summary>
    /// Used as a stack: addNode pushes and popTarget takes the most recently added address, so
    /// addresses come back in reverse order of adding.
    /// </summary>
    ArrayList targets;

    public Command() {
      targets = new ArrayList();
    }

    /// <summary>
    /// Hängt die Knotenadresse des aufrufenden Knotens an
    /// </summary>
    /// <param name="target"></param>
    public void addNode(string target) {
      targets.Add(target);
    }

    /// <summary>
    /// Liefert die Knotenadresse zum Ziel und löscht sie aus dem Behälter
    /// </summary>
    /// <returns></returns>
    public string popTarget() {
      // Throws ArgumentOutOfRangeException when the container is empty; callers must add at least
      // one address before popping.
      string s = (string)targets[targets.Count-1];
      targets.RemoveAt(targets.Count-1);
      return s;
    }

  }
  


}
