using System.Collections.Generic;

/// <summary>
/// Progress of the running terrain tasks (generation, saving), each named and set from 0 to 100.
/// A task set to 100 or more is finished. GetProgress is the average over the tasks started since
/// the last time none was running, 100 when none is running. Thread-safe.
/// </summary>
public class ProgressSystem
{
    public static ProgressSystem Instance = new ProgressSystem();

    private readonly Dictionary<string, float> Running = new Dictionary<string, float>();
    private int Finished;

    public void SetProgress(string Name, float Progress)
    {
        lock (Running)
        {
            if (Progress >= 100)
            {
                if (Running.Remove(Name))
                    Finished++;
                if (Running.Count == 0)
                    Finished = 0;
            }
            else
            {
                Running[Name] = Progress;
            }
        }
    }

    public void SetProgress(string Name, int Progress)
    {
        SetProgress(Name, (float)Progress);
    }

    public float GetProgress()
    {
        lock (Running)
        {
            if (Running.Count == 0)
                return 100;
            float Total = Finished * 100f;
            foreach (float Value in Running.Values)
                Total += Value;
            return Total / (Finished + Running.Count);
        }
    }
}
