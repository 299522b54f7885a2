[System.Serializable]
public class CONFIG {
}
