/*
 * Shows a floating banner with the exhibitor's name and stand number over a tracked Vuforia
 * marker. Start registers the component for tracking events, and OnTrackableStateChanged sends
 * detected or tracked states to OnTrackingFound and every other state to OnTrackingLost. On found,
 * the prefab is instantiated under the marker and filled from the exhibitor looked up by marker
 * ID. Names longer than 13 characters then get a smaller character size. splitTextInLines passes
 * its longest line length back through the longestpart field, so it must run before the size is
 * scaled.
 */
using UnityEngine;
using Vuforia;

public class BannerInstantiator : MonoBehaviour,
                                        ITrackableEventHandler
{
    TrackableBehaviour mTrackableBehaviour;
    Transform myModelTrf;
    bool tracked;
    public Transform myModelPrefab;
    /// <summary>
    /// Set by splitTextInLines and read right after it to scale a two-line name.
    /// </summary>
    int longestpart;
    /// <summary>
    /// Character count that fits the banner at the prefab's size; longer names shrink characterSize
    /// in proportion, and the float type keeps the ratio fractional.
    /// </summary>
    float MAXIMUMALLOWEDTEXTLENGTH = 13;
    void Start()

    {
        tracked = false;
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void OnTrackableStateChanged(
                                TrackableBehaviour.Status previousStatus,
                                TrackableBehaviour.Status newStatus)
    {
        // Only these three statuses show the banner; any other status, lost included, hides it.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }


    /// <summary>
    /// Each found event instantiates a fresh banner and destroys the one before, so one shows at a
    /// time.
    /// </summary>
    private void OnTrackingFound()
    {
        if (myModelPrefab != null)
        {
            // The marker ID is passed to getExhibitor, which matches it against the exhibitor's
            // MarkerID column.
            int markerid = GetComponent<MarkerBehaviour>().Marker.MarkerID;
            if (myModelTrf != null)
            {
                Destroy(myModelTrf.gameObject);
            }
            // Instantiate and position the 3D model: be sure to ensure the
            // object has a Renderer after instantiation so it becomes visible
            myModelTrf = Instantiate(myModelPrefab);
            myModelTrf.parent = mTrackableBehaviour.transform;

            myModelTrf.localPosition
                = new Vector3(0.0f, 0.0f, 0.0f);
            myModelTrf.localRotation
                = Quaternion.Euler(0.0f, 180.0f, 0.0f);
            myModelTrf.localScale
                = new Vector3(8.0f, 8.0f, 8.0f);

            string curText = InitDB.ds.getExhibitor(markerid).Name.ToString();

            // The prefab needs a first child whose first and second children carry the TextMesh
            // components for name and stand number.
            GameObject nameOut = myModelTrf.GetChild(0).GetChild(0).gameObject;
            TextMesh exhibitorNameText = nameOut.GetComponent<TextMesh>();
            exhibitorNameText.text = curText;


            GameObject numberOut = myModelTrf.GetChild(0).GetChild(1).gameObject;
            TextMesh exhibitorNumberText = numberOut.GetComponent<TextMesh>();
            exhibitorNumberText.text = InitDB.ds.getExhibitor(markerid).Standnummer.ToString();

            string splitAnchor = "für";

            if (exhibitorNameText.text.Length > MAXIMUMALLOWEDTEXTLENGTH) {
                
                if (exhibitorNameText.text.Contains(splitAnchor))
                {
                    exhibitorNameText.text = splitTextInLines(exhibitorNameText.text, splitAnchor);
                    // The float divided by the int longestpart stays fractional: a longest line of
                    // 20 characters scales the size by 13/20 = 0.65.
                    exhibitorNameText.characterSize = exhibitorNameText.characterSize * (MAXIMUMALLOWEDTEXTLENGTH / longestpart);
                }else{
                     // Without the anchor the name stays on one line; a 26-character name halves
                     // the size (13/26).
                     exhibitorNameText.characterSize = exhibitorNameText.characterSize * (MAXIMUMALLOWEDTEXTLENGTH / exhibitorNameText.text.Length);
                }
            }else{
                // Names of 13 characters or fewer get a fixed size of 1.
                exhibitorNameText.characterSize = 1f;
            }
            myModelTrf.gameObject.SetActive(true);
            tracked = true;
        }
    }

    /// <summary>
    /// Breaks the name at the first occurrence of the anchor and puts the anchor on the shorter
    /// half's line. For example, 'Zentrum für Berufsbildung' gives 'Zentrum für' and
    /// 'Berufsbildung', with longestpart 13. Equal halves also take the second branch.
    /// </summary>
    string splitTextInLines(string inputText, string splitstr)
    {
        // The spaces around the anchor are trimmed, so no letter of the name is dropped.
        string firstHalf = inputText.Substring(0, inputText.IndexOf(splitstr)).TrimEnd();
        string splitString = inputText.Substring(inputText.IndexOf(splitstr), splitstr.Length);
        string secondHalf = inputText.Substring(inputText.IndexOf(splitstr)+splitstr.Length).TrimStart();

        string output;

        if(firstHalf.Length > secondHalf.Length){
            longestpart = firstHalf.Length;
            output = firstHalf + "\n" + splitString + " " + secondHalf;
        }else{
            output = firstHalf + " " + splitString + "\n" + secondHalf;
            longestpart = secondHalf.Length;
        }
        return output;
    }

    /// <summary>
    /// The banner is only hidden; the next found event destroys it and builds a new one.
    /// </summary>
    private void OnTrackingLost()
    {
        if (myModelTrf != null)
        {
            myModelTrf.gameObject.SetActive(false);
        }
    }
}
