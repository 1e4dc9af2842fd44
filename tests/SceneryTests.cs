/*
 * Runs the scenery components one frame at a time with Host.Frame and checks the circle's turning,
 * the coin particles' random angles and the background's inverted mesh copy.
 */
using UnityEngine;
using Xunit;

public class SceneryTests
{
    const float Frame = 1f / 60f;

    [Fact]
    public void CircleTurnsEachTickUntilClickedOffOrDisabledAndAgainWhenEnabled()
    {
        Game.Start();
        rotation circle = Game.Get<rotation>("Circle 1");
        float z = circle.transform.localEulerAngles.z;

        Host.Frame(Frame);
        // One frame of 1/60 s turns the circle by 2 degrees.
        Assert.Equal(z + 2f, circle.transform.localEulerAngles.z, 3);

        // Clicking off and disabling each hold the angle; clicking on and enabling each resume it.
        circle.clickOff();
        Host.Frame(Frame);
        Assert.Equal(z + 2f, circle.transform.localEulerAngles.z, 3);

        circle.clickOn();
        Host.Frame(Frame);
        Assert.Equal(z + 4f, circle.transform.localEulerAngles.z, 3);

        circle.gameObject.SetActive(false);
        Host.Frame(Frame);
        Assert.Equal(z + 4f, circle.transform.localEulerAngles.z, 3);

        circle.gameObject.SetActive(true);
        Host.Frame(Frame);
        Assert.Equal(z + 6f, circle.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void ParticleTurnsRandomlyOnEachCheckedAxisOnly()
    {
        Game.Start();
        randomParticleRotation particle = Game.Get<randomParticleRotation>("Coin particles");
        Vector3 angles = particle.transform.localEulerAngles;
        Assert.Equal(0f, angles.x);
        Assert.Equal(0f, angles.y);
        // At start only z is drawn; a lower bound above 0 tells a drawn angle from one left unset.
        Assert.InRange(angles.z, 0.0001f, 360f);

        particle.x = true;
        particle.z = false;
        particle.gameObject.SetActive(false);
        // Disabling and then enabling draws the angles again with the new axis choice: x changes,
        // y stays 0 and z keeps its old angle.
        particle.gameObject.SetActive(true);

        Assert.InRange(particle.transform.localEulerAngles.x, 0.0001f, 360f);
        Assert.Equal(0f, particle.transform.localEulerAngles.y);
        Assert.Equal(angles.z, particle.transform.localEulerAngles.z);
    }

    [Fact]
    public void BackgroundMeshIsTurnedInsideOutOnItsOwnCopy()
    {
        Game.Start();
        MeshFilter filter = Game.Get<MeshFilter>("Background");

        Assert.All(filter.mesh.normals, normal => Assert.Equal(-1f, normal.z));
        // The copy has normals toward -z and the first two indices of each triangle swapped, so
        // 0,1,2 becomes 1,0,2 and each triangle faces the other way.
        Assert.Equal(new[] { 1, 0, 2, 3, 2, 0 }, filter.mesh.GetTriangles(0));
        Assert.Same(filter.mesh, Game.Get<MeshCollider>("Background").sharedMesh);
        Assert.All(filter.sharedMesh.normals, normal => Assert.Equal(1f, normal.z));
        Assert.Equal(new[] { 0, 1, 2, 2, 3, 0 }, filter.sharedMesh.GetTriangles(0));

        // A mesh collider is not required.
        GameObject plain = new GameObject("Plain");
        plain.AddComponent<MeshFilter>().sharedMesh = filter.sharedMesh;
        plain.AddComponent<ReverseNormals>();
        // One frame lets the newly added component act.
        Host.Frame(Frame);
        Assert.Equal(new[] { 1, 0, 2, 3, 2, 0 }, plain.GetComponent<MeshFilter>().mesh.GetTriangles(0));
    }
}
