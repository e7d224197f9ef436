// Stand-in for the GCM (Google Cloud Messaging) plug-in's facade: only held as a field, nothing is called.
public class GCMFacade { }
