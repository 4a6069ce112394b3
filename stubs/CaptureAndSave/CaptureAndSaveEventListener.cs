// A small working replacement for the Capture And Save store asset (see CaptureAndSave.cs): the events
// that tell its listeners how a capture ended.
public class CaptureAndSaveEventListener
{
    public delegate void OnError(string error);
    public delegate void OnSuccess(string msg);

    public static OnError onError;
    public static OnSuccess onSuccess;
}
